/*
 * Popup page whose btnAcquista button closes the popup, with the desc label sized by screen width.
 */
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;

namespace seqqy {
    public partial class waiter : Rg.Plugins.Popup.Pages.PopupPage {

        public waiter() {
            InitializeComponent();
            btnAcquista.Clicked += (sender, e) => {
                Navigation.PopPopupAsync();
            };
            // Widths of 600 or more get font size 66 and narrower ones 44; a width of exactly 600
            // takes 66.
            if(App.ScreenSize.Width >= 600) {
                desc.FontSize = 66;
            } else {
                desc.FontSize = 44;
            }
        }

    }
}
