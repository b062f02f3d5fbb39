/*
 * Read side of the global injection view wiring. Both the popup workspace root and the config deck
 * workspace view ID are get-only.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework;





namespace Ralsanex.Protocol.Application.Core

{
    public interface IGlobalInjectionViewAccessor

        : IViewAccessor

    {

        IWorkspaceRoot GlobalInjectionPopupWorkspaceRoot  { get; }



        ViewID GlobalInjectionConfigDeckWorkspaceViewId  { get; }

    }

}
