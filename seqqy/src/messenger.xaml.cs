using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Services;

namespace seqqy {
    /// <summary>
    /// Shows p_testo large. A tap closes it; with p_millisecondi above 0 it also closes itself after
    /// that time, with 0 it stays until tapped.
    /// </summary>
    public partial class messenger : Rg.Plugins.Popup.Pages.PopupPage {

        public messenger(string p_testo, int p_millisecondi) {
            InitializeComponent();
            testo.Text = p_testo;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => Chiudi();
            testo.GestureRecognizers.Add(tap);
            if(p_millisecondi > 0) {
                Device.StartTimer(TimeSpan.FromMilliseconds(p_millisecondi), () => {
                    Chiudi();
                    return false;
                });
            }
        }

        /// <summary>
        /// Removes this popup, not the top one: the timer may fire after a tap has closed it, or
        /// while another popup is over it.
        /// </summary>
        private void Chiudi() {
            PopupNavigation.Instance.RemovePageAsync(this);
        }

    }
}
