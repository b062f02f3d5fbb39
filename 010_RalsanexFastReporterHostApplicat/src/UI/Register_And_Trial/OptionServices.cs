using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.HostApplication.UI.Register_And_Trial
{
    /// <summary>
    /// The licensed options of the product ("FR2-FC": FastReporter with fiber characterization). An option is
    /// activated only by the USB activation key, which KeyActivationService does not find: none is activated.
    /// </summary>
    internal sealed class OptionServices : IOptionServices
    {
        internal const string FastReporterFiberCharacterization = "FR2-FC";

        private readonly List<IOption> options = new List<IOption> { new Option(FastReporterFiberCharacterization) };

        public List<IOption> AvailableOptions => options;

        /// <summary>The option of that index; an unknown index is an option that is not activated.</summary>
        public IOption GetOption(String str)
        {
            return options.FirstOrDefault(option => string.Equals(option.OptionIndex, str, StringComparison.OrdinalIgnoreCase))
                   ?? new Option(str);
        }

        private sealed class Option : IOption
        {
            internal Option(string index)
            {
                OptionIndex = index;
            }

            public String OptionIndex { get; }

            public Boolean IsOptionActivated { get; private set; }

            public void ResetActivation()
            {
                IsOptionActivated = false;
            }
        }
    }
}
