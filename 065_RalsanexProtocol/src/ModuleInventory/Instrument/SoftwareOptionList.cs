/*
 * Copies an instrument's software option list into a fixed array of SoftwareOption wrappers, then
 * releases the source, so reads, enumeration and cloning work on the copy alone.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

using Instr = Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
    /// <summary>
    /// Summary description for SoftwareOptionList.
    /// </summary>
    public class SoftwareOptionList : Instr.ComSoftwareOptionList, Instr.ISoftwareOptionList, ICloneable
    {

        private readonly SoftwareOption[] data;

        /// <summary>
        /// Used by Clone to get an empty array of the right length.
        /// </summary>
        private SoftwareOptionList (int count)
        {
            this.data = new SoftwareOption[count];
        }

        #region Constructor

        /// <summary>
        /// The source is read from index 1 to Count and each item is cast to ISoftwareOption before
        /// wrapping, so item 1 goes to data[0]; an item of another type throws
        /// InvalidCastException.
        /// </summary>
        public SoftwareOptionList (Instr.ISoftwareOptionList listToCopy)
        {
            data = new SoftwareOption[listToCopy.Count];
            for (int i = 1; i <= listToCopy.Count; i++)
                data[i-1] = new SoftwareOption ((Instr.ISoftwareOption)listToCopy[i]);

            // Free object
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release (listToCopy) != 0);
        }
        #endregion

        #region Properties

        public int Count
        {
            get {return this.data.Length;}
        }

        /// <summary>
        /// Both indexers on this class are zero-based, unlike the source list read in the
        /// constructor.
        /// </summary>
        object Instr.ISoftwareOptionList.this[int index]
        {
            get {return this.data[index];}
        }

        public SoftwareOption this [int index]
        {
            get {return this.data[index];}
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            SoftwareOptionList newData = new SoftwareOptionList (this.data.Length);

            for (int i = 0; i < this.data.Length; i++)
            {
                // Elements that implement ICloneable are cloned; others are shared by reference
                // between the two lists.
                ICloneable cloneableObject = this.data[i] as ICloneable;
                if (cloneableObject != null)
                    newData.data[i] = (SoftwareOption) cloneableObject.Clone();
                else
                    newData.data[i] = this.data[i];
            }
            return newData;
        }
        #endregion

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return this.data.GetEnumerator();
        }
        #endregion

	}
}
