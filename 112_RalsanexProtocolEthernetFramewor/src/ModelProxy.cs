/*
 * Callback delegates for a received model object; the adaptive variant returns a bool, the plain
 * one returns nothing.
 */
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public delegate bool AdaptiveContentModelReceivedHandler(IBaseObject baseObject);
    public delegate void ModelReceivedHandler(IBaseObject baseObject);
}
