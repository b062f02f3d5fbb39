/*
 * Extends DockWindowInfo with file name, date modified and folder Fields, all fixed at
 * construction.
 */
namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    public class FilesWindowInfo : DockWindowInfo
    {
        /// <summary>
        /// The first five arguments go to the base; fileName follows specializedFields here, so
        /// callers must keep this order.
        /// </summary>
        public FilesWindowInfo(
            Field status,
            Field type,
            Field direction,
            Field fullFileName,
            FieldCollection specializedFields,
            Field fileName,
            Field dateModified,
            Field folder)
            : base(status, type, direction, fullFileName, specializedFields)
        {
            DateModified = dateModified;
            FileName = fileName;
            Folder = folder;
        }

        public Field FileName { get; }
        public Field DateModified { get; }
        public Field Folder { get; }
    }
}
