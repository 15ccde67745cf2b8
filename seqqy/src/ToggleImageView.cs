/*
 * Image control that works as an on/off switch. Each tap flips the bindable IsPressed, and the
 * property-change hook then swaps Source between PressedImage and NormalImage. Finally a
 * ToggleChanged message carrying the control is sent so subscribers can react.
 */
using Xamarin.Forms;
using Plugin.Vibrate;
using seqqy.Common;

namespace seqqy
{
	//Custom Toggle Image Control
	public class ToggleImageView:Image
	{
		private bool tantoper;

		public ToggleImageView(bool p_tantoper) : this()
		{
			tantoper = p_tantoper;
		}

		/// <summary>
		/// A tap flips IsPressed, then sends ToggleChanged with this control as sender.
		/// </summary>
		public ToggleImageView()
		{
			var tap = new TapGestureRecognizer();
			// IsPressed is set before the message goes out, so OnPropertyChanged has already
			// swapped the picture and subscribers see the new state.
			tap.Tapped += (sender, e) => {
				IsPressed = !IsPressed;
				MessagingCenter.Send(new ToggleStateChanged { sender = this }, "ToggleChanged");
			};
			GestureRecognizers.Add(tap);
		}

		/// <summary>
		/// Shows PressedImage while the toggle is on, NormalImage while it is off.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
			// Reacting to changes of either image path, not only IsPressed, keeps Source right
			// whatever order XAML sets them in. For example, if NormalImage is assigned after
			// IsPressed is false, Source still updates to it.
			if (propertyName == IsPressedProperty.PropertyName || propertyName == NormalImageProperty.PropertyName || propertyName == PressedImageProperty.PropertyName)
				Source = IsPressed ? PressedImage : NormalImage;
		}



		/// <summary>
		/// With TwoWay as the default mode, a bound source property follows the value each tap
		/// writes here.
		/// </summary>
		public static readonly BindableProperty IsPressedProperty = BindableProperty.Create<ToggleImageView, bool>(p => p.IsPressed, false, BindingMode.TwoWay);

		public bool IsPressed
		{
			get { return (bool)GetValue(IsPressedProperty); }
			set { SetValue(IsPressedProperty, value); }

		}

		public static readonly BindableProperty DisabledImageProperty = BindableProperty.Create<ToggleImageView, string>(p => p.DisabledImage, string.Empty, BindingMode.TwoWay);

		public string DisabledImage
		{
			get { return (string)GetValue(DisabledImageProperty); }
			set { SetValue(DisabledImageProperty, value); }
		}

		public static readonly BindableProperty NormalImageProperty = BindableProperty.Create<ToggleImageView, string>(p => p.NormalImage, string.Empty, BindingMode.TwoWay);

		public string NormalImage
		{
			get { return (string)GetValue(NormalImageProperty); }
			set { SetValue(NormalImageProperty, value); }
		}

		public static readonly BindableProperty PressedImageProperty = BindableProperty.Create<ToggleImageView, string>(p => p.PressedImage, string.Empty, BindingMode.TwoWay);

		public string PressedImage
		{
			get { return (string)GetValue(PressedImageProperty); }
			set { SetValue(PressedImageProperty, value); }
		}
	}
}
