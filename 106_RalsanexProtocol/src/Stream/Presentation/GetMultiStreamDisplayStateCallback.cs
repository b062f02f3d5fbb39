/*
 * Delegate returning the DisplayState for one key of type TKey.
 */
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Stream.Presentation
{
    public delegate DisplayState GetMultiStreamDisplayStateCallback<TKey>(TKey key);
}
