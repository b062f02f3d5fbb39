/*
 * Per-stream value of type TValue, read and written by ETrafficStreamIdentifier, on top of the
 * base element.
 */
using Ralsanex.Protocol.Instrument.Interop;
using System.IO;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public interface IMultiStreamValueModelElement<TValue> : IMultiStreamModelElement
    {
        TValue GetValue(ETrafficStreamIdentifier streamNumber);
        void SetValue(ETrafficStreamIdentifier streamNumber, TValue value);
    }
}
