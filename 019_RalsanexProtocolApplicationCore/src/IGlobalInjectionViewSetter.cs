/*
 * Mirrors IGlobalInjectionViewAccessor with the same two properties, but set-only, so the code
 * that assigns them is kept apart from the code that reads them.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework;





namespace Ralsanex.Protocol.Application.Core

{
    public interface IGlobalInjectionViewSetter

        : IViewAccessor

    {

        IWorkspaceRoot GlobalInjectionPopupWorkspaceRoot  { set; }



        ViewID GlobalInjectionConfigDeckWorkspaceViewId  { set; }

    }

}
