/*
 * Declares the captions of the EtherSam ramp configuration view, from step, CIR, EIR and overshoot
 * labels to the axis and title texts of the ramp graph. Every member is a parameterless string
 * property.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    public interface IEtherSamRamConfigStringLoader : IStringLoader
    {
        string StepTime { get; }
        string RampDuration { get; }
        string CIR { get; }
        string EIR { get; }
        string Overshoot { get; }
        string EndOfRamp { get; }
        string AddStep { get; }
        string DeleteStep { get; }
        string Defaults { get; }
        string StepValue { get; }
        string Delete { get; }
        string Step { get; }
        string ValuePercentageCIR { get; }
        string RampYAxisLabel { get; }
        string RampXAxisLabel { get; }
        string RampGraphLabel { get; }
    }
}
