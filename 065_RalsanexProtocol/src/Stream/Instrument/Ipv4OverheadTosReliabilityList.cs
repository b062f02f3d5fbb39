/*
 * Copies a COM list of IPv4 overhead TOS reliability values into a managed IntList and releases
 * the COM list once the copy is done.
 */
using InstrumentInterop = Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class Ipv4OverheadTosReliabilityList : Ralsanex.Protocol.Design.Instrument.IntList, InstrumentInterop.ComIpv4OverheadTosReliabilityList
    {
        public Ipv4OverheadTosReliabilityList(InstrumentInterop.IIpv4OverheadTosReliabilityList listToCopy) : base(listToCopy.Count)
        {
            for (int Index = 1; Index <= listToCopy.Count; Index++)
            {
                this.SetValue((Index - 1), listToCopy[Index]);
            }
            // Release is repeated until it returns 0, after the copy loop has finished reading the
            // source.
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) { }
        }
    }
}
