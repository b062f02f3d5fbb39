/*
 * Pairs an application type with a tool selection, both fixed by the constructor and exposed
 * read-only through IApplicationTypeScenarioConfiguration.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public class ApplicationTypeScenarioConfiguration : IApplicationTypeScenarioConfiguration
    {
        #region constructors (default & overloaded)

        public ApplicationTypeScenarioConfiguration(EApplicationType applicationType, EToolSelection toolSelection)
        {
            ApplicationType = applicationType;
            ToolSelection = toolSelection;
        }

        #endregion

        #region IApplicationTypeScenarioConfiguration Members

        /// <summary>
        /// Private setters mean only the constructor assigns these, and there is no check, so
        /// whatever enum values are passed in are kept as they are.
        /// </summary>
        public EApplicationType ApplicationType { get; private set; }
        public EToolSelection ToolSelection { get; private set; }
        #endregion
    }
}
