/*
 * Image control used as a push button. A tap sends a ButtonPressed message under the
 * StartButtonPressed key, with the control as sender. The shown picture follows NormalImage alone.
 */
using Xamarin.Forms;
using Plugin.Vibrate;
using seqqy.Common;

namespace seqqy
{
	//Custom Touch Image Control
	public class TouchImageView:Image
	{
		private bool tantoper;

		public TouchImageView(bool p_tantoper) : this()
		{
			tantoper = p_tantoper;
		}

		/// <summary>
		/// A tap sends StartButtonPressed with this control as sender.
		/// </summary>
		public TouchImageView()
		{
			var tap = new TapGestureRecognizer();
			// The key is fixed, so every TouchImageView publishes under the same name, and
			// subscribers tell instances apart by sender.
			tap.Tapped += (sender, e) => MessagingCenter.Send(new ButtonPressed { sender = this }, "StartButtonPressed");
			GestureRecognizers.Add(tap);
		}

		/// <summary>
		/// Shows NormalImage.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
			// Only NormalImage drives Source, so changes to IsPressed or PressedImage leave the
			// shown picture as it is.
			if (propertyName == NormalImageProperty.PropertyName)
				Source = NormalImage;
		}



		public static readonly BindableProperty IsPressedProperty = BindableProperty.Create<TouchImageView, bool>(p => p.IsPressed, false, BindingMode.TwoWay);

		public bool IsPressed
		{
			get { return (bool)GetValue(IsPressedProperty); }
			set { SetValue(IsPressedProperty, value); }

		}

		public static readonly BindableProperty DisabledImageProperty = BindableProperty.Create<TouchImageView, string>(p => p.DisabledImage, string.Empty, BindingMode.TwoWay);

		public string DisabledImage
		{
			get { return (string)GetValue(DisabledImageProperty); }
			set { SetValue(DisabledImageProperty, value); }
		}

		public static readonly BindableProperty NormalImageProperty = BindableProperty.Create<TouchImageView, string>(p => p.NormalImage, string.Empty, BindingMode.TwoWay);

		public string NormalImage
		{
			get { return (string)GetValue(NormalImageProperty); }
			set { SetValue(NormalImageProperty, value); }
		}

		public static readonly BindableProperty PressedImageProperty = BindableProperty.Create<TouchImageView, string>(p => p.PressedImage, string.Empty, BindingMode.TwoWay);

		public string PressedImage
		{
			get { return (string)GetValue(PressedImageProperty); }
			set { SetValue(PressedImageProperty, value); }
		}
	}
}
