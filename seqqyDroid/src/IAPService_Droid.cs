using System.Threading.Tasks;
using Android.Billing;
using Xamarin.Forms;

[assembly: Dependency(typeof(seqqy.Droid.IAPService_Droid))]
namespace seqqy.Droid
{
    /// <summary>
    /// Asks the store to buy the product and hands back its answer; Result is true only when it was paid.
    /// </summary>
    public class IAPService_Droid : IIAPService
    {
        public async Task<NativePurchaseResult> PurchaseProduct(string p_sku)
        {
            Purchase acquisto = await BillingService.PurchaseAsync(Forms.Context, p_sku);
            NativePurchaseResult risultato = new NativePurchaseResult();
            if (acquisto != null)
            {
                risultato.Result = true;
                risultato.PaymentId = acquisto.OrderId;
                risultato.Receipt = acquisto.PurchaseToken;
            }
            return risultato;
        }
    }
}
