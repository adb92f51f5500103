/*
 * Registers one style bundle so pages can load the Font Awesome stylesheet through one virtual
 * path.
 */
using System.Web.Optimization;

namespace Translator.App_Start
{
    public class FontAwesomeBundleConfig
    {
        public static void RegisterBundles()
        {
            BundleTable.Bundles.Add(new StyleBundle("~/Content/fontawesome").Include(
                        "~/Content/fontawesome/font-awesome.css"));
        }
    }
}
