/*
 * Edit commands a view offers (copy, cut, paste and delete), plus the EditableFeatureType flags
 * that say which apply.
 */
using Ralsanex.FastReporter.ContractLayer.Enums;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface IEditFeatures
    {
        void Copy();
        void Cut();
        void Paste();
        void Delete();

        EditableFeatureType EditableType { get; }
    }
}
