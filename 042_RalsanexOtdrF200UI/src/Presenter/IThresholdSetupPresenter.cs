/*
 * Threshold setup presenter contract following the common setup pattern: a read-only Threshold
 * configuration, apply, factory reset, and dirty state through the Dirty event, SetDirty,
 * ClearDirty and an IDirtyObserver.
 */
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.View;
using System;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    [System.CLSCompliant(false)]
    public interface IThresholdSetupPresenter 
    {
        event EventHandler Dirty;
        [System.CLSCompliant(false)]
        IDirtyObserver DirtyObserver { get; set; }
        Configuration.Threshold ThresholdConfiguration { get; }
        void ApplyConfiguration();
        void ClearDirty();
        void SetDirty();
        void ReturnToFactorySettings();
    }
}
