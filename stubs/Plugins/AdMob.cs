// Stand-in for Xamarinos.AdMob.Forms (not served here): the banner view, with no ad network behind it.
using Xamarin.Forms;

namespace Xamarinos.AdMob.Forms
{
    public class AdBanner : View
    {
        public string AdID { get; set; }
    }
}
