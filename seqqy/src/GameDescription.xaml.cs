using Xamarin.Forms;

namespace seqqy {
    /// <summary>
    /// The rules of the game, opened by Help as a modal page; the device's back closes it.
    /// </summary>
    public partial class GameDescription : ContentPage {

        public GameDescription() {
            InitializeComponent();
        }

    }
}
