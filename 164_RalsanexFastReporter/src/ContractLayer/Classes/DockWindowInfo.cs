/*
 * Bundles the status, type, direction and full-file-name Fields of a docked item with a
 * plug-specific FieldCollection; only that collection can be replaced after construction.
 */
namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    public class DockWindowInfo
    {
        public DockWindowInfo(
            Field status,
            Field type,
            Field direction,
            Field fullFileName,
            FieldCollection specializedFields)
        {
            Status = status;
            Type = type;
            Direction = direction;
            FullFileName = fullFileName;
            PlugSpecificFields = specializedFields;
        }

        public Field Status { get; }
        public Field Type { get; }
        public Field Direction { get; }
        public Field FullFileName { get; }
        public FieldCollection PlugSpecificFields { get; set; }
    }
}
