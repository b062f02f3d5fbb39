/*
 * Copies a COM protocol type list into the IntList base, then releases the COM source.
 */
namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
    using System;
    using System.Runtime.InteropServices;
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class ProtocolTypeList : IntList, Ralsanex.Protocol.Instrument.Interop.ComProtocolTypeList
    {
        #region Methods

        #region Constructors

        public ProtocolTypeList(IProtocolTypeList listToCopy) : base(listToCopy.Count)
        {
            // Reads source items 1 through Count into slots 0 through Count - 1.
            for (int i = 1; i <= listToCopy.Count; i++)
            {
                this.SetValue(i - 1, listToCopy[i]);
            }
            // Runs after the copy and repeats until ComObjectRelease.Release returns zero.
            do
            {
            }
            while (0 != Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy));
        }

        #endregion // Constructors

        #endregion // Methods

    }
}
