namespace FastReporter.BL.ReportingService
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    // This is derived from raw DataSet.
    internal class NewDataSet : DataSet
    {
        public NewDataSet()
        {
        }
    }

    public sealed class ReportDataSet
    {
        public static ReportDataSet Instance { get; } = new ReportDataSet();

        public DataSet CurrentDataSet { get; } = new NewDataSet();

        private readonly List<DataSet> allDataSets = new List<DataSet>();

        private ReportDataSet()
        {
        }

        public List<DataSet> GetAllDataSets()
        {
            // A fresh instance of every such type is created only when the list is empty; later
            // calls return the same list.
            if (this.allDataSets.Count == 0)
            {
                // Only types whose direct base is DataSet qualify, and each needs a public
                // parameterless constructor. The list is filled once, on the first call.
                this.allDataSets.AddRange(typeof(NewDataSet).Assembly.GetTypes().Where(type => type.BaseType == typeof(DataSet)).Select(type => (DataSet)Activator.CreateInstance(type)));
            }

            return this.allDataSets;
        }
    }
}
