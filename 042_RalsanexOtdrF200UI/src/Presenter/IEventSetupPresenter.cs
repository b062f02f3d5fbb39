/*
 * Presenter contract for the event setup page. It exposes the Configuration Event settings,
 * applies them or returns them to factory settings, and reports dirty state both through the Dirty
 * event and through an assignable IDirtyObserver.
 */
using System;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.View;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    [System.CLSCompliant(false)]
    public interface IEventSetupPresenter
    {
        event EventHandler Dirty;
        [System.CLSCompliant(false)]
        IDirtyObserver DirtyObserver { get; set; }
        Ralsanex.Otdr.F200.UI.Configuration.Event Event { get; }
        void ApplyConfiguration();
        void ClearDirty();
        void SetDirty();
        void ReturnToFactorySettings();
    }
}
