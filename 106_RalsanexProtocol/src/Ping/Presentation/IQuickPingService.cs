/*
 * Starts a quick ping toward an address given as a string. The ping goes either over the port
 * interface or over one numbered traffic stream, and each call takes a Form for synchronization.
 * Progress is exposed as QuickPingState together with a QuickPingStateChanged event.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Ping.Presentation
{
    public interface IQuickPingService
    {
        event EventHandler QuickPingStateChanged;
        
        void QuickPingUsingInterface(string IpAddress, Form synchronizationForm);
        void QuickPingUsingStreamInterface(string IpAddress, ETrafficStreamIdentifier streamNumber, Form synchronizationForm);
        DisplayState QuickPingState { get; }
    }
}
