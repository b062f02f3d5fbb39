/*
 * A single-method contract: implementers supply a parameterless SetDpi that returns nothing.
 */
namespace Ralsanex.FastReporter.HostApplication.Cutomization_Wizard.UI
{
    internal interface ISetDpi
    {
        void SetDpi();
    }
}
