/*
 * Base for module-specific PDF content: it keeps the module and leaves the name and HTML
 * generation to subclasses.
 */
using Ralsanex.Opm.Modules;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public abstract class MeasurementModulePdf
    {
        public Module Module { get; }

        public abstract string Name { get; }

        public abstract string GenerateHtml();

        protected MeasurementModulePdf(Module module)
        {
            Module = module;
        }
    }
}
