/*
 * Copies every value from a burst injection unit list interface into a local integer list, then
 * releases the source object.
 */
using System;
using System.Runtime.InteropServices;

using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class BurstInjectionUnitList : IntList, IBurstInjectionUnitList, ComBurstInjectionUnitList
    {
        #region Constructors

        public BurstInjectionUnitList(IBurstInjectionUnitList listToCopy)
            : base(listToCopy.Count)
        {
            // The source is read from index 1 and the copy is written from index 0. With Count 3,
            // items 1, 2, 3 go to slots 0, 1, 2.
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                this.SetValue(i - 1, listToCopy[i]);
            }

            // Runs after the copy. Release is called until it returns zero, even when Count was 0.
            do
            {
            } while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0);
        }

        #endregion
    }
}
