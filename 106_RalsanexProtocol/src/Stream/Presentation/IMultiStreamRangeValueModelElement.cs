/*
 * Adds a per-stream minimum and maximum of type TValue to a readable and writable per-stream
 * value.
 */
using Ralsanex.Protocol.Instrument.Interop;
using System.IO;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public interface IMultiStreamRangeValueModelElement<TValue> :
        IMultiStreamValueModelElement<TValue>, IMultiStreamModelElement
    {
        TValue GetMin(ETrafficStreamIdentifier streamNumber);
        TValue GetMax(ETrafficStreamIdentifier streamNumber);
    }   
}
