/*
 * Supplies the app's own string resources to the shared translation markup extension, so
 * translation lookups resolve against them.
 */
using Ralsanex.Common.Mobile.Views.MarkupExtensions;
using Ralsanex.Opm.MobileApp.Resources;
using System.Resources;

namespace Ralsanex.Opm.MobileApp.Views.MarkupExtensions
{
    public class TranslateExtension : TranslateExtensionBase
    {
        protected override ResourceManager AppResourceManager => AppResources.ResourceManager;

    }
}
