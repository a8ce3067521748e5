/*
 * Supplies the loader's fb instance as an IOSFacebook component obtained from FBComponentFactory.
 */
namespace Facebook
{
    public class IOSFacebookLoader : global::FB.CompiledFacebookLoader
    {
        protected override IFacebook fb
        {
            get { return FBComponentFactory.GetComponent<IOSFacebook>(IfNotExist.AddNew); }
        }
    }
}
