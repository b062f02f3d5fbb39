/*
 * Defines the topology change confirmation dialog. The view takes Tx and Rx description texts, and
 * the form adds a Result that the caller reads once the dialog has been shown.
 */
using System;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
    public interface ITopologyChangeConfirmationForm : IApplicationForm, IApplicationViewItemContainer<IApplicationUIFactory>, IApplicationFormEvents, IDisposable, IInvokable, ITopologyChangeConfirmationView, IApplicationViewContent
    {
        TopologyChangeConfirmationResult Result { get; }
    }

    public interface ITopologyChangeConfirmationView : IApplicationViewContent
    {
        string TxDescriptionText { set; }

        string RxDescriptionText { set; }
    }
}
