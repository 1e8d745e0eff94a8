// Stand-in for the resource table of the Xamarin.InAppBilling component (the billing library).
// The app's Resource.UpdateIdValues assigns this one field; nothing else of the library is used.
namespace Xamarin.InAppBilling
{
    public partial class Resource
    {
        public partial class String
        {
            public static int library_name;
        }
    }
}
