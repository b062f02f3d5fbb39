/*
 * Wraps instrument data in read-only .NET collections and a pass-through filter. StringList keeps
 * a fixed-size string array that derived types fill through SetValue and callers read through the
 * indexer, the enumerator or CopyTo. ErrorTypeList copies a COM list into an IntList and then lets
 * go of the COM object. EmptyInclusiveDatapathFilter is a filter built with an empty string that
 * selects nothing and passes every data path through.
 */
using Ralsanex.Protocol.Instrument.Interop;
using System;
using System.Collections;
using System.Runtime.InteropServices;
namespace Ralsanex.Protocol.Design.Instrument
{
    public class StringList : ICollection, ICloneable
    {
        protected string[] data;


        /// <summary>
        /// Sets the length once; every slot starts as null until SetValue fills it.
        /// </summary>
        protected internal StringList(int count)
        {
            this.data = new string[count];
        }


        /// <summary>
        /// Copies the incoming array so a clone and its source never share slots, though the string
        /// references themselves are shared.
        /// </summary>
        private StringList(string[] data)
        {
            this.data = (string[])data.Clone();
        }


        public virtual object Clone()
        {
            return new StringList(this.data);
        }


        public IEnumerator GetEnumerator()
        {
            return this.data.GetEnumerator();
        }


        public void CopyTo(Array array, int index)
        {
            this.data.CopyTo(array, index);
        }


        /// <summary>
        /// See Collection class
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return this.data.IsSynchronized;
            }
        }


        /// <summary>
        /// See Collection class
        /// </summary>
        public object SyncRoot
        {
            get
            {
                return this.data.SyncRoot;
            }
        }


        public int Count
        {
            get
            {
                return this.data.Length;
            }
        }


        /// <summary>
        /// Zero-based, from 0 to Count-1; any other index throws IndexOutOfRangeException from the
        /// array.
        /// </summary>
        public string this[int index]
        {
            get
            {
                return this.data[index];
            }
        }


        protected internal void SetValue(int index, string value)
        {
            this.data[index] = value;
        }
    }

    public class ErrorTypeList : IntList, ComErrorTypeList, IErrorTypeList, IEnumerable
    {
        /// <summary>
        /// ErrorTypeList
        /// </summary>
        /// <remarks>This class is immutable.</remarks>
        public ErrorTypeList(IErrorTypeList listToCopy) : base(listToCopy.Count)
        {
            // The source list counts from 1, so with Count 3 items 1, 2 and 3 land in slots 0, 1
            // and 2; Release is then called until it returns 0.
            for (int i = 1; i <= listToCopy.Count; ++i)
                SetValue(i - 1, listToCopy[i]);

            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0); 
        }
    }
    
    public class EmptyInclusiveDatapathFilter : InclusiveDatapathFilter
    {
        public EmptyInclusiveDatapathFilter() :
            base(string.Empty)
        {
        }

        /// <summary>
        /// Does nothing, so no indexes are taken for any key.
        /// </summary>
        protected override void RetrieveIndexes(DatapathKey key)
        {
        }

        /// <summary>
        /// Returns the same list instance with nothing removed.
        /// </summary>
        protected override System.Collections.Generic.IList<string> IdentifyDataPaths(System.Collections.Generic.IList<string> datapaths)
        {
            return datapaths;
        }
    }
    
}
