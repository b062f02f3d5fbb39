/*
 * A byte view item that raises Click and receives an ITextInputManager through
 * SetTextInputManager.
 */
using System;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhByteButtonViewItem : IOhByteViewItem, IViewItem
    {
        event EventHandler Click;
        void SetTextInputManager(ITextInputManager textInputManager);
    }
}
