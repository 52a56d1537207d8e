/*
 * Supplies the iOS Facebook implementation by fetching the IOSFacebook component, adding one when
 * none exists.
 */
namespace Facebook
{
    public class IOSFacebookLoader : FB.CompiledFacebookLoader
    {
        protected override IFacebook fb
        {
            get
            {
                return FBComponentFactory.GetComponent<IOSFacebook>(FBComponentFactory.IfNotExist.AddNew);
            }
        }
    }

}
