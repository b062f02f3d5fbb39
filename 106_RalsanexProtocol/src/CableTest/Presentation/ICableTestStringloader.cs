/*
 * Defines cable test display strings: threshold unit and pin color enums, and a string loader with
 * fixed labels plus getters that turn wiring standards, length units, pin colors, pair IDs and
 * wire map results into text.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.CableTest.Presentation
{
    public enum ThresholdUnit
    {
        /// <summary>
        /// Meter and feet have explicit values 19 and 20 rather than 0 and 1, so integer casts use
        /// those numbers and default(ThresholdUnit), which is 0, matches no named member.
        /// </summary>
        ThresholdUnitMeter = 19,
        ThresholdUnitFeet = 20
    }

    /// <summary>
    /// Pin colors listed by pin pair; pairs 12 and 36 each appear twice with swapped color letters,
    /// and declaration order gives values 0 to 5.
    /// </summary>
    public enum PinsColor
    {
        Pin45colorWBLBL,
        Pin36colorWOO,
        Pin12colorWGG,
        Pin78colorWBRBR,
        Pin12colorWOO,
        Pin36colorWGG,
    }

    public interface ICableTestStringLoader : IStringLoader
    {
        string WiringStd { get; }
        
        string LengthUnit { get; }

        string PropDelayThreshold { get; }

        string DelaySkewThreshold { get; }

        string LengthThreshold { get; }

        string PropDelayThresholdDisplay { get; }

        string DelaySkewThresholdDisplay { get; }

        string LengthThresholdDisplay { get; }

        string RestoreThresholdDefaults { get; }

        string RestoreDefaults { get; }

        string WiremapThreshold { get; }

        string PassFailStatusType { get; }

        string Wiremap { get; }

        string PropDelay { get; }

        string DelaySkew { get; }

        string FaultDist { get; }

        string Pair { get; }

        string Report { get; }

        string Length { get; }

        string WiremapTestResult { get; }

        string Pins { get; }

        string RestoreMessage { get; }

        string MoreThan1000 { get; }

        string MoreThan120 { get; }

        string MoreThan394 { get; }

        string At { get; }

        string Idle { get; }

        string Pending { get; }

        /// <summary>
        /// Takes the wiring standard item as a string, unlike the enum-keyed getters that follow.
        /// </summary>
        string GetWiringStandardItem(string wiringStandardItem);

        string GetLengthUnitItem(LengthUnit lengthUnit);

        string GetPairColor(PinsColor pinColor);

        string GetPairID(EPairId pairID);

        string GetWireMapResult(EWireMapResults pairID);

        string GetStringMeter();

        string GetStringFeet();

        string GetStringMeterWithBracket();

        string GetStringFeetWithBracket();

    }
}
