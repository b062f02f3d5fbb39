/*
 * Delegate returning one TValue looked up by a TKey key.
 */
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public delegate TValue GetMultiStreamValueCallback<TKey, TValue>(TKey key);
}
