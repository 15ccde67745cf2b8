using System.Threading.Tasks;
using Xamarin.Forms;

namespace seqqy
{
	/// <summary>
	/// Price is a string, so it holds display text, not an amount to compute with.
	/// </summary>
	public class InAppProduct
	{
		public InAppProduct()
		{
		}

		public string Sku
		{
			get;
			set;
		}

		public string Name
		{
			get;
			set;
		}

		public string Description
		{
			get;
			set;
		}

		public string Price
		{
			get;
			set;
		}
	}

	public class NativePurchaseResult
	{
		public NativePurchaseResult()
		{
		}

		public string Receipt
		{
			get;
			set;
		}

		public string PaymentId
		{
			get;
			set;
		}

		public bool Result
		{
			get;
			set;
		}
	}

	/// <summary>
	/// The store's purchase, implemented by the platform head and asked for through DependencyService.
	/// </summary>
	public interface IIAPService
	{
		Task<NativePurchaseResult> PurchaseProduct(string p_sku);
	}
}
