/*
 * Defines a plain data class of five settable string properties, with no logic or validation.
 */
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Ralsanex.Opm.MobileApp.Views
{
    /// <summary>
    /// Every property defaults to null until assigned.
    /// </summary>
    public class PermissionDisclosureItemViewModel
    {
        public string Image { get; set; }
        public string Label { get; set; }
        public string Description { get; set; }
        public string UsageDescription { get; set; }
        public string SettingsDescription { get; set; }
    }
}
