// Stand-in for the store's billing (the app store's purchase flow): no store is reached. It answers
// unpaid, always, unless a test's own call to AnswerPaid has made it answer paid.
using System.Threading.Tasks;
using Android.Content;

namespace Android.Billing
{
    public class Purchase
    {
        public string Sku { get; set; }
        public string OrderId { get; set; }
        public string PurchaseToken { get; set; }
    }

    public static class BillingService
    {
        private static string paidOrderId;

        /// <summary>
        /// For tests only: from now on purchases complete with this order id; null goes back to unpaid.
        /// </summary>
        public static void AnswerPaid(string orderId)
        {
            paidOrderId = orderId;
        }

        /// <summary>
        /// The purchase, or null when it was not paid.
        /// </summary>
        public static Task<Purchase> PurchaseAsync(Context context, string sku)
        {
            if (paidOrderId == null)
            {
                Hardware.Print($"store: {sku} not paid");
                return Task.FromResult<Purchase>(null);
            }
            Hardware.Print($"store: {sku} paid, order {paidOrderId}");
            return Task.FromResult(new Purchase { Sku = sku, OrderId = paidOrderId, PurchaseToken = "token-" + paidOrderId });
        }
    }
}
