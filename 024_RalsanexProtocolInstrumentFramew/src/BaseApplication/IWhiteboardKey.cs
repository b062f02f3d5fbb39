using System;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// A key of the whiteboard. Keys are compared by value, so a new instance finds the container
    /// stored under an equal one.
    /// </summary>
    public interface IWhiteboardKey : IEquatable<IWhiteboardKey>
    {
    }
}
