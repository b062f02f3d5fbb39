/*
 * Keeps a measurement's result DataTables in order and lets callers find a table by its TableName
 * on top of the positional indexer of BaseCollection.
 */
using System;
using System.Data;

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    public class ResultDataTableCollection : BaseCollection<DataTable>
    {
        /// <summary>
        /// Get returns null when no table has this name. Set throws IndexOutOfRangeException
        /// instead, so it only replaces an existing table and never adds one.
        /// </summary>
        public DataTable this[String name]
        {
            get
            {
                DataTable retVal = null;
                Int32 iRes = Indexof(name);
                if (iRes != -1)
                    retVal = this[iRes];
                return retVal;
            }
            set
            {
                Int32 iRes = Indexof(name);
                if (iRes == -1)
                    throw new IndexOutOfRangeException();
                this[iRes] = value;
            }
        }

        public DataTable this[DataTable dataTable]
        {
            get
            {
                return this[Indexof(dataTable)];
            }
            set
            {
                this[Indexof(dataTable)] = value;
            }
        }

        /// <summary>
        /// Linear scan that returns the first match. Names are compared with ordinal,
        /// case-sensitive String equality, so for tables "A","B","A" the name "A" gives 0 and "a"
        /// gives -1. An empty collection also gives -1.
        /// </summary>
        public override Int32 Indexof(String name)
        {
            Int32 iRes = -1;
            for (Int32 i = 0; i < Count; i++)
            {
                if (this[i].TableName == name)
                {
                    iRes = i;
                    break;
                }
            }
            return iRes;
        }

        /// <summary>
        /// Passes each DataTable itself, in order, to a new collection's Add; no DataTable.Copy is
        /// made here.
        /// </summary>
        public override BaseCollection<DataTable> Clone()
        {
            ResultDataTableCollection collection = new ResultDataTableCollection();
            foreach (DataTable result in this)
                collection.Add(result);
            return collection;
        }       
    }
}
