/*
 * Controls quick saving. QuickSave takes a prompt flag and returns a bool, and QuickSavePowerMeter
 * takes a PMMeasureCollection. Three settable flags sit beside them. QuickSaving and
 * QuickPowerMeterSaving use distinct event args types.
 */
namespace Ralsanex.Catalog.Olm
{
    using System;
    using Ralsanex.Kernos.Optical;

    #region ----------- IOlmStorageService -----------
    public interface IOlmStorageService
    {
        bool AllowSaveCancellation { get; set; }
        bool AppExiting { get; set; }
        bool ForceSaveAs { get; set; }

        bool QuickSave(bool prompt);
        void QuickSavePowerMeter(PMMeasureCollection pmMeasures);

        event EventHandler<StorageQuickSaveEventArgs> QuickSaving;
        event EventHandler<StorageCancelEventArgs> QuickPowerMeterSaving;
    }
    #endregion
}
