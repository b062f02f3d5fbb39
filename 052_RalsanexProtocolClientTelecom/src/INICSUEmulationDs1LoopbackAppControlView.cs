/*
 * Ds1 loopback control panel as a view contract. The NICSUEmulationDs1LoopbackAppControlPresenter,
 * made by the interface page factory, reads and wires the list, text and button items. State goes
 * back into the view through SetMode, SetLoopbackActive and the SetStatusIcon property.
 */
using System;
using Ralsanex.Protocol.Application.FrameworkTypes;
using System.Drawing;

namespace Ralsanex.Protocol.Client.Telecom
{
    [Ralsanex.Sdk.Common.SdkReference(Ralsanex.Sdk.Common.ReferenceStage.Development)]
    public interface INICSUEmulationDs1LoopbackAppControlView : IApplicationViewContent
    {
        //
        // view items
        //

        IListViewItem Mode { get; }
        IListViewItem Type { get; }
        IListViewItem Status { get; }
        IButtonViewItem ForceRelease { get; }
        IListViewItem LoopCode { get; }
        ITextViewItem LoopUp { get; }
        ITextViewItem LoopDown { get; }
        IButtonViewItem ModifyLoopCodes { get; }
        IButtonViewItem Activate { get; }
        IButtonViewItem Release { get; }

        //
        // functions
        //

        void SetMode(Ds1LoopbackMode mode);
        /// <summary>
        /// Only a flag is passed here, so how an active or inactive loopback looks is left to the
        /// implementing view.
        /// </summary>
        void SetLoopbackActive(bool loopbackActive);
        /// <summary>
        /// Setter-only despite its verb-like name: callers assign an Image and cannot read the
        /// current icon back.
        /// </summary>
        Image SetStatusIcon { set; }
    }
}
