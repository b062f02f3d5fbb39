/*
 * Byte item with a readable and writable Status flag, plus a StatusChanged event for observers.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhByteDisplayViewItem : IOhByteViewItem, IViewItem
    {
        bool Status { get; set;}
        event EventHandler StatusChanged;
    }
}
