/*
 * A plain holder that pairs a database object type with whether it takes part in save-and-load and
 * in reporting; all three values can be changed after construction.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    public class ObjectCategoryContainer
    {
        public ObjectCategoryContainer(DbObjectType objType, SaveAndLoadCapability saveAndLoadCap, ReportingCapability reportingCap)
        {
            ObjectType = objType;
            IncludedInReporting = reportingCap;
            IncludedInSaveAndLoad = saveAndLoadCap;
        }

        public DbObjectType ObjectType { get; set; }
        public SaveAndLoadCapability IncludedInSaveAndLoad { get; set; }
        public ReportingCapability IncludedInReporting { get; set; }
    }
}
