using Ralsanex.FastReporter.ContractLayer;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.CdPlug.Classes
{
    /// <summary>
    /// The CD columns of the measurement window (both CD file kinds): the type column, and the summary values
    /// the window shows with their verdict.
    /// </summary>
    internal static class CdMeasurementWindowInformation
    {
        internal static Field BuildMeasurementTypeField()
        {
            return new Field("Type", Resources.Type, "CD");
        }

        /// <summary>
        /// A copy of the summary field that the measurement window shows with its verdict; the summary keeps its own.
        /// </summary>
        internal static Field ConvertSummaryFieldToMeasurementWindowField(Field summaryField)
        {
            var field = (Field)summaryField.Clone();
            field.ShowVerditInMeasurementWindow = true;
            return field;
        }
    }
}
