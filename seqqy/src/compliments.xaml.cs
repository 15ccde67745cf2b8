/*
 * Popup page showing the Strings.complimenti text in its label at font size 35.
 */
using Xamarin.Forms; using Rg.Plugins.Popup.Extensions;

namespace seqqy {
    public partial class compliments : Rg.Plugins.Popup.Pages.PopupPage {

        public compliments() {
            InitializeComponent();

            _compliments.FontSize = 35;
            _compliments.Text = Strings.complimenti;
        }

    }
}
