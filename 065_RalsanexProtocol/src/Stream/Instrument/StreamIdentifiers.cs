/*
 * Copies a COM stream identifier list, indexed from 1, into a 0-based IntList. The source is then
 * released until ComObjectRelease.Release returns 0.
 */
using System.Runtime.InteropServices;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Stream.Instrument
{
    public class StreamIdentifiers : IntList, ComStreamIdentifiers
    {
        public StreamIdentifiers(IStreamIdentifierList listToCopy)
                : base(listToCopy.Count)
        {

            for (int i = 1; i <= listToCopy.Count; i++)
            {
                SetValue(i - 1, listToCopy[i]);
            }

            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(listToCopy) != 0) { }
        }
    }
}
