/*
 * Holds a list of key strings copied either from an instrument key list or from any collection of
 * strings, storing them in the data array of the StringList base through SetValue. After
 * construction the list is read-only for callers: IsReadOnly reports true and the generic
 * IList<string> and ICollection<string> members that would search, change or enumerate throw,
 * while the indexer read and CopyTo work on the copied array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Instr = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class DatapathKeyList : StringList, Instr.ComDatapathKeyList, Instr.IDatapathKeyList, IList<string>
    {
        #region Constructor

        /// <summary>
        /// The instrument list is read from index 1 to Count and each item lands at i-1, so item 1
        /// becomes data[0]. When listToCopy is null, nothing is copied or released and data stays
        /// as base(0) left it.
        /// </summary>
        public DatapathKeyList (Instr.IDatapathKeyList listToCopy) : base (0)
        {
            if (listToCopy != null)
            {
                data = new string[listToCopy.Count];
                for (int i = 1; i <= listToCopy.Count; i++)
                    this.SetValue(i-1, listToCopy[i]);

                // Free object
                while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release (listToCopy) != 0);
            }
        }

        /// <summary>
        /// Fills data in the collection's own enumeration order; each element is cast to string by
        /// the foreach, so a non-string element throws InvalidCastException. Unlike the interop
        /// constructor, nothing is released here.
        /// </summary>
        public DatapathKeyList (ICollection collectionToCopy) : base (0)
        {
            if (collectionToCopy != null)
            {
                data = new string[collectionToCopy.Count];
                int index = 0;
                foreach (string key in collectionToCopy)
                {
                    this.SetValue(index, key);
                    index++;
                }
            }
        }
        #endregion

        #region IList<string> Members

        /// <summary>
        /// Reads go through this class's own indexer with the same zero-based index; writes throw.
        /// </summary>
        string IList<string>.this[int index]
        {
            get {return this[index];}
            set {throw new Exception("The method or operation is not implemented.");}
        }

        public int IndexOf(string item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Insert(int index, string item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void RemoveAt(int index)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region ICollection<string> Members

        public bool IsReadOnly
        {
            get {return true;}
        }

        public void Add(string item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Clear()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public bool Contains(string item)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Copies this whole list into array, starting at arrayIndex. For example, with 5
        /// items and arrayIndex 2, data[0..4] goes to array[2..6]. It throws when the items
        /// do not fit in array from arrayIndex onward.
        /// </summary>
        public void CopyTo(string[] array, int arrayIndex)
        {
            // A null array fails at array.Length with NullReferenceException before this check.
            // With 3 items and an array of length 4, arrayIndex may only be 0 or 1.
            if (arrayIndex < 0 || arrayIndex > array.Length - data.Length)
            {
                string message = String.Format("Index value {0} is out of bounds.", arrayIndex);
                throw new IndexOutOfRangeException(message);
            }

            for (int i = 0; i < data.Length; i++)
                array[arrayIndex + i] = data[i];
        }

        public bool Remove(string item)
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion

        #region IEnumerable<string> Members

        IEnumerator<string> IEnumerable<string>.GetEnumerator()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
