using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public partial class TrafficGenMultiStreamConfigPageModel : InstrumentPageModel<ITrafficGenStringLoader, ITrafficGenMultiStreamConfigInterfaceLoader>
    {
        /// <param name="setterArgs">The arguments that the setter must be called with, containing the unit to set on the Threshold Injection layer under the FrameLossThresholdInjection category.</param>
        private void SetFrameLossPassFailVerdictUnit(ISetterArgs setterArgs)
        {
            // The hard cast throws InvalidCastException if the caller passes setter args of
            // another type, so the registration for this setter must supply SetterArgs of
            // TrafficGenThresholdUnit.
            SetterArgs<TrafficGenThresholdUnit> setterArgsCast = (SetterArgs<TrafficGenThresholdUnit>)setterArgs;
            InterfaceLoader.StreamControllerThresholdInjectionInstance.SetThresholdUnit("FrameLossThresholdInjection", (global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit)(setterArgsCast.Value));
        }

        /// <param name="setterArgs">The arguments that the setter must be called with, containing the unit to set on the Threshold Injection layer under the OutOfSequenceThresholdInjection category.</param>
        private void SetOutOfSequencePassFailVerdictUnit(ISetterArgs setterArgs)
        {
            SetterArgs<TrafficGenThresholdUnit> setterArgsCast = (SetterArgs<TrafficGenThresholdUnit>)setterArgs;
            InterfaceLoader.StreamControllerThresholdInjectionInstance.SetThresholdUnit("OutOfSequenceThresholdInjection", (global::Ralsanex.Protocol.Instrument.Interop.EThresholdUnit)(setterArgsCast.Value));
        }

        /// <param name="setterArgs">The arguments that the setter must be called with, containing the state to set on the EA Mode Layer KPI.</param>
        private void SetFrameLossPassFailVerdictStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setterArgsCast = (SetterArgs<bool>)setterArgs;
            // The frame-loss status uses the criteria key "FA-FrameLoss" while the unit setter
            // uses "FrameLossThresholdInjection"; the two layers key the same verdict differently,
            // so neither string can be swapped for the other.
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("FA-FrameLoss", setterArgsCast.Value);
        }

        /// <param name="setterArgs">The arguments that the setter must be called with, containing the state to set on the EA Mode Layer KPI.</param>
        private void SetOutOfSequencePassFailVerdictStatus(ISetterArgs setterArgs)
        {
            SetterArgs<bool> setterArgsCast = (SetterArgs<bool>)setterArgs;
            // The out-of-sequence status uses the key "OutOfSequence", unlike its unit category
            // "OutOfSequenceThresholdInjection".
            InterfaceLoader.ExpertModeInjectionInstance.SetCriteriaStatus("OutOfSequence", setterArgsCast.Value);
        }

        /// <param name="setterArgs">The arguments that the setter must be called with, containing the string value to set on the stream's IPv6 injection layer.</param>
        private void SetIpV6PrefixMask(ISetterArgs setterArgs)
        {
            // Per-stream setters need MultiStreamSetterArgs, because the StreamIdentifier picks
            // which stream's IPv6 injection layer is written; plain SetterArgs fail this cast.
            MultiStreamSetterArgs<string> setterArgsCast = (MultiStreamSetterArgs<string>)setterArgs;
            // The mask is passed on as a string without any parsing or range check here.
            InterfaceLoader.TrafficStreamIpv6InjectionInstance(setterArgsCast.StreamIdentifier).SourceGlobalPrefixMask = setterArgsCast.Value;
        }

        /// <param name="setterArgs">The arguments that the setter must be called with, containing the string value to set on the stream's IPv6 injection layer.</param>
        private void SetIpV6LinkAddress(ISetterArgs setterArgs)
        {
            MultiStreamSetterArgs<string> setterArgsCast = (MultiStreamSetterArgs<string>)setterArgs;
            // The link-local address is likewise written as an unchecked string to the selected
            // stream only.
            InterfaceLoader.TrafficStreamIpv6InjectionInstance(setterArgsCast.StreamIdentifier).SourceLinkLocalAddress = setterArgsCast.Value;
        }

        public delegate void TosDsFormatChangeCallback();
    }
}
