/*
 * SFP information view with two parallel sets of eleven text items, one set per port. Each set
 * covers the Sfp item, module ID, vendor name, part, serial and revision numbers, connector type,
 * speed, reach type, wavelength and fiber mode.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface ISfpView : IApplicationViewContent
    {
        /// <summary>
        /// Write-only flag with no getter, so callers keep track of the dual-port state themselves.
        /// </summary>
        bool DualPortEnabled { set; }

        //
        // view items
        //

        // SFP port 1
        ITextViewItem SfpPort1ViewItem { get; }
        ITextViewItem ModuleIdPort1ViewItem { get; }
        ITextViewItem VendorNamePort1ViewItem { get; }
        ITextViewItem PartNumberPort1ViewItem { get; }
        ITextViewItem SerialNumberPort1ViewItem { get; }
        ITextViewItem RevisionNumberPort1ViewItem { get; }
        ITextViewItem ConnectorTypePort1ViewItem { get; }
        ITextViewItem SpeedPort1ViewItem { get; }
        ITextViewItem ReachTypePort1ViewItem { get; }
        ITextViewItem WaveLengthPort1ViewItem { get; }
        ITextViewItem FiberModePort1ViewItem { get; }

        // SFP port 2
        ITextViewItem SfpPort2ViewItem { get; }
        ITextViewItem ModuleIdPort2ViewItem { get; }
        ITextViewItem VendorNamePort2ViewItem { get; }
        ITextViewItem PartNumberPort2ViewItem { get; }
        ITextViewItem SerialNumberPort2ViewItem { get; }
        ITextViewItem RevisionNumberPort2ViewItem { get; }
        ITextViewItem ConnectorTypePort2ViewItem { get; }
        ITextViewItem SpeedPort2ViewItem { get; }
        ITextViewItem ReachTypePort2ViewItem { get; }
        ITextViewItem WaveLengthPort2ViewItem { get; }
        ITextViewItem FiberModePort2ViewItem { get; }
    }
}
