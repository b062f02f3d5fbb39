/*
 * Presenter contract for the General settings page. It has the apply, factory-reset and
 * dirty-tracking members of the other setup presenters, plus SetDistanceUnitDirty.
 */
using System;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    [System.CLSCompliant(false)]
    public interface IGeneralSetupPresenter
    {
        event EventHandler Dirty;
        [System.CLSCompliant(false)]
        IDirtyObserver DirtyObserver { get; set; }
        General General { get; }
        void ApplyConfiguration();
        void ClearDirty();
        void SetDirty();
        void ReturnToFactorySettings();
        void SetDistanceUnitDirty();
    }
}
