/*
 * Base for multi-stream elements: one shared Label plus a DisplayState looked up per stream
 * identifier.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using System.IO;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public interface IMultiStreamModelElement
    {
        DisplayState GetDisplayState(ETrafficStreamIdentifier streamNumber);
        string Label { get; }
    }
}
