using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;

namespace seqqy {
    public partial class buyer : Rg.Plugins.Popup.Pages.PopupPage {

        /// <summary>
        /// The store's product that unlocks every level and removes the banner.
        /// </summary>
        public const string kSkuSblocca = "sblocca_livelli";

        /// <summary>
        /// p_listener is called only when the store answers paid; otherwise the popup just closes.
        /// </summary>
        public buyer(Action p_listener) {
            InitializeComponent();
            btnAcquista.Text = Strings.Compra;
            btnAcquista.Clicked += async (sender, e) => {
                NativePurchaseResult risultato = await DependencyService.Get<IIAPService>().PurchaseProduct(kSkuSblocca);
                if(risultato != null && risultato.Result) {
                    App.mGs.order_id = risultato.PaymentId;
                    p_listener();
                } else {
                    await Navigation.PopPopupAsync();
                }
            };
        }

    }
}
