/*
 * Presenter contract for the job information page. It exposes job, fiber, cable and unit
 * information objects plus settable strings for operator A, operator B and comments, with apply,
 * clear-all-fields and dirty-tracking calls. Unlike the event, general, threshold and
 * trace-analysis setup presenters, it declares no factory reset.
 */
using System;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.View;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    [System.CLSCompliant(false)]
    public interface IJobInfoSettingsPresenter
    {
        event EventHandler Dirty;
        [System.CLSCompliant(false)]
        IDirtyObserver DirtyObserver { get; set; }

        void ApplyConfiguration();
        void ClearDirty();
        void ClearAllFields();
        void SetDirty();

        Kernos.Optical.JobInformation JobInformation { get; }
        Kernos.Optical.FiberInformation FiberInformation { get;}
        Kernos.Optical.CableInformation CableInformation { get; }
        Kernos.Optical.UnitInformation UnitInformation { get; }
        String OperatorA { get; set; }
        String OperatorB { get; set; }
        String Comments { get; set; }
    }
}
