using System.ComponentModel;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// Columns of a measurement's event table read by name; each one's description is the column name
    /// (the event object and the event id, as the OTDR file processing of 174 fills them).
    /// </summary>
    internal enum EnumExportColumnField
    {
        [Description("Event_Object")]
        Event,
        [Description("Event ID")]
        EventId
    }

    internal static class EnumExportColumnFieldExtensions
    {
        /// <summary>The name of the event table column the field stands for.</summary>
        internal static string ToColumnField(this EnumExportColumnField field)
        {
            return field.ToNameString();
        }
    }
}
