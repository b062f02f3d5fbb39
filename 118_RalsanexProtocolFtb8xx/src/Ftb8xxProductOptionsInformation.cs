using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.EepromSections;
using Ralsanex.Protocol.Detection;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.ProductOptions;

namespace Ralsanex.Protocol.Ftb8xx
{
    /// <summary>
    /// The software options of the FTB-8xx application (Ftb8xxApplicationCapabilitiesManager reads them): the FTB-1
    /// user interface and the full report. On a module they are bits of its software option memory; in demo mode
    /// their states come from the demo store.
    /// </summary>
    [Serializable]
    public sealed class Ftb8xxProductOptionsInformation : ProtocolOptionsInformation
    {
        public Ftb8xxProductOptionsInformation()
        {
        }

        public Ftb8xxProductOptionsInformation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected override void OnFillAvailableOptionListUsingEepromSections(List<ProtocolOptionDescription> availableOptionList, IdentificationEepromSection identificationEepromSection)
        {
            AddApplicationOptions(availableOptionList);
        }

        protected override void OnFillAvailableOptionListForDemoMode(List<ProtocolOptionDescription> availableOptionList, object initializationArguments)
        {
            AddApplicationOptions(availableOptionList);
        }

        private static void AddApplicationOptions(List<ProtocolOptionDescription> availableOptionList)
        {
            availableOptionList.Add(new OptFtb1UserInterface(0));
            availableOptionList.Add(new OptFullReport(1));
        }
    }
}
