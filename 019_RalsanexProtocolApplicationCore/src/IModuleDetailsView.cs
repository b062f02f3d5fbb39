/*
 * Module details view. It offers read-only text items for the module ID, serial number, hardware
 * revision, calibration date and software product version, which the presenter fills in.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

using Ralsanex.Protocol.Application.UI;





namespace Ralsanex.Protocol.Application.Core

{
    public interface IModuleDetailsView

        : IApplicationViewContent

    {

        ITextViewItem ModuleID { get; }



        ITextViewItem SerialNumber { get; }



        ITextViewItem AssemblyHardwareRevision { get; }



        ITextViewItem CalibrationDate { get; }



        ITextViewItem SoftwareProductVersion { get; }

    }

}
