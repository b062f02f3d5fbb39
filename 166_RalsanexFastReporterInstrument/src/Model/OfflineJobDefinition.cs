using System.Linq;

namespace Ralsanex.FastReporter.Instrument.Model
{
    /// <summary>A test unit job stored in the offline jobs folder, as the push job list shows it.</summary>
    internal sealed class OfflineJobDefinition
    {
        private readonly TestUnitJobDefinition definition;

        public OfflineJobDefinition(TestUnitJobDefinition definition, string jobFilePath, bool isSelected)
        {
            this.definition = definition;
            JobFilePath = jobFilePath;
            IsSelected = isSelected;
        }

        public bool IsSelected { get; set; }
        public string JobName => definition.Name;
        public int TestPoints => definition.TestPointNames.Count;
        public string JobFilePath { get; }

        /// <summary>True when every test point is of the given type.</summary>
        public bool ValidateType(string type) => definition.TestPointNames.All(tp => tp.Type == type);

        /// <summary>True when every test point of the given type has the given subtype (none counts as empty).</summary>
        public bool ValidateSubType(string type, string subType) =>
            definition.TestPointNames.Where(tp => tp.Type == type).All(tp => (tp.SubType ?? string.Empty) == subType);
    }
}
