/*
 * Trace analysis settings presenter contract. It exposes physical fiber characteristics, event
 * detection thresholds, the single-pulse trace, the wavelength and four read-only lock flags.
 * Instead of a single SetDirty it has three: SetDirtyAnalysis, SetDirtyDistances and SetDirtyRbs.
 * These sit alongside ClearDirty, apply and factory reset.
 */
using System;
using Ralsanex.Otdr.F200.UI.Configuration;
using Ralsanex.Otdr.F200.UI.View;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Otdr.F200.UI.Presenter
{
    [System.CLSCompliant(false)]
    public interface ITraceAnalysisSettingsPresenter
    {
        event EventHandler Dirty;
        [System.CLSCompliant(false)]
        IDirtyObserver DirtyObserver { get; set; }
        ApplicationView ApplicationView { get; }
        double Wavelength { get; }
        PhysicalFiberCharacteristics PhysicalFiberCharacteristics { get; }
        EventDetectionThresholds EventDetectionThresholds { get; }
        SinglePulseTrace SinglePulseTrace { get; }
        Boolean LockIor { get; }
        Boolean LockHelixFactor { get; }
        Boolean LockRbs { get; }
        Boolean LockAnalysis { get; }

        void ApplyConfiguration();
        void ClearDirty();
        void SetDirtyAnalysis();
        void SetDirtyDistances();
        void SetDirtyRbs();
        void ReturnToFactorySettings();
    }
}
