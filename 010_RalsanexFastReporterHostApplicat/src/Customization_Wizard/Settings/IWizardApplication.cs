/*
 * A contract of four parameterless void calls, with no required call order.
 */
namespace Ralsanex.FastReporter.HostApplication.Customization_Wizard.Settings
{
    internal interface IWizardApplication
    {
        void InitForm();
        void SaveOptions();
        void ApplyResources();

        void SetData();
    }
}
