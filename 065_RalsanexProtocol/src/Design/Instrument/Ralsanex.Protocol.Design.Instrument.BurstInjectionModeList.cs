/*
 * Copies a COM burst-injection-mode list into the IntList base, then releases the COM source so
 * that later reads do not use it.
 */
namespace Ralsanex.Protocol.Design.Instrument
{
    using System;
    using System.Runtime.InteropServices;

    public class BurstInjectionModeList : Ralsanex.Protocol.Design.Instrument.IntList, Ralsanex.Protocol.Instrument.Interop.ComBurstInjectionModeList
    {
        #region Methods

        #region Constructors

        public BurstInjectionModeList(Ralsanex.Protocol.Instrument.Interop.IBurstInjectionModeList listToCopy) : base(listToCopy.Count)
        {
            // The source is indexed from 1 and the base from 0. With Count 3, source items 1, 2
            // and 3 land in slots 0, 1 and 2.
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                this.SetValue(i - 1, listToCopy[i]);
            }
            // This loop runs only after every item has been copied. It repeats
            // ComObjectRelease.Release until that call returns zero.
            do
            {
            }
            while (0 != Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy));
        }

        #endregion // Constructors

        #endregion // Methods

    }
}
