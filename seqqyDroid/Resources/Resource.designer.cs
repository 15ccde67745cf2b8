// The resource class that Xamarin.Android generates from Resources/, written by hand: the one id the app uses.
namespace seqqy.Resources
{
    public partial class Resource
    {
        public partial class Raw
        {
            // Resources/raw/ring.mp3
            public const int ring = 2131099648;
        }
    }
}
