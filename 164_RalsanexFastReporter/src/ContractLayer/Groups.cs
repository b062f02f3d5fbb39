namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// A named set of groups, one section of a measurement's data (identification, results, ...).
    /// </summary>
    public class Groups
    {
        public Groups(string name, GroupCollection groupsList)
        {
            Name = name;
            GroupsList = groupsList ?? new GroupCollection();
        }

        public string Name { get; set; }
        public GroupCollection GroupsList { get; set; }
    }
}
