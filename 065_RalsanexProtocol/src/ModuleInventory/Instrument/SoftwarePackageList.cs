/*
 * Holds a fixed-size copy of a COM software package list, wrapping each entry in a new
 * SoftwarePackage and then calling ComObjectRelease.Release on the source until it returns 0. Two
 * indexers read the same array: the ISoftwarePackageList one is one-based and the public one is
 * zero-based. Clone uses the private constructor to make an array of equal length and fills each
 * slot, cloning entries that implement ICloneable and sharing the rest by reference.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
    /// <summary>list of readable information about a module</summary>
    public class SoftwarePackageList : ICloneable, ComSoftwarePackageList
    {
        /// <summary>array containing the list</summary>
        private readonly SoftwarePackage[] data;

        private SoftwarePackageList(int count)
        {
            data = new SoftwarePackage[count];
        }

        public SoftwarePackageList(ISoftwarePackageList listToCopy)
        {
            data = new SoftwarePackage[listToCopy.Count];

            for (int i = 1; i <= listToCopy.Count; i++)
            {
                data[i - 1] = new SoftwarePackage((ISoftwarePackage)listToCopy[i]);
            }

            do
            {
                //releasing COM object
            } while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
        }

        public int Count { get { return data.Length; } }

        /// <summary>
        /// Index 1 returns data[0], so an index of 0 or of Count + 1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        object ISoftwarePackageList.this[int index] { get { return data[index - 1]; } }

        public SoftwarePackage this[int index] { get { return data[index]; } }

        public object Clone()
        {
            SoftwarePackageList result = new SoftwarePackageList(data.Length);
            for (int i = 0; i < data.Length; ++i)
            {
                if (data[i] is ICloneable)
                {
                    result.data[i] = (SoftwarePackage)((ICloneable)data[i]).Clone();
                }
                else
                {
                    result.data[i] = data[i];
                }
            }
            return result;
        }

        /// <summary>Returns an enumerator that iterates through the collection</summary>
        public IEnumerator GetEnumerator() { return data.GetEnumerator(); }
    }
}
