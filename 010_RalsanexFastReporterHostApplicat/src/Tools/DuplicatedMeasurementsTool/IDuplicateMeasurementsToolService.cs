/*
 * A public contract whose one parameterless method returns an IDuplicateMeasurementsToolUiBuilder.
 */
namespace Ralsanex.FastReporter.HostApplication.Tools.DuplicatedMeasurementsTool
{
    public interface IDuplicateMeasurementsToolService
    {
        IDuplicateMeasurementsToolUiBuilder GetDuplicateMeasurmentToolUiBuilderInstance();
    }
}
