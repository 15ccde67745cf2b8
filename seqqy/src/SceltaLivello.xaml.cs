using Xamarin.Forms;

namespace seqqy {
    /// <summary>
    /// Told which level the player chose in SceltaLivello.
    /// </summary>
    public interface ISceltaLivello {
        void LivelloScelto(int p_quale);
    }

    public partial class SceltaLivello : Rg.Plugins.Popup.Pages.PopupPage {

        /// <summary>
        /// One button a level, numbered as the level label numbers them (the board side): 5 up to
        /// p_max_level - 1.
        /// </summary>
        public SceltaLivello(int p_max_level, ISceltaLivello p_listener) {
            InitializeComponent();
            titolo.Text = Strings.sceglilivello;
            for(int quale = 5; quale < p_max_level; quale++) {
                int t_quale = quale;
                Button btnLivello = new Button { Text = t_quale.ToString() };
                btnLivello.Clicked += (sender, e) => p_listener.LivelloScelto(t_quale);
                livelli.Children.Add(btnLivello);
            }
        }

    }
}
