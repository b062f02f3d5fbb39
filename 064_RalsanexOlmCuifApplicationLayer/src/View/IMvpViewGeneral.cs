/*
 * Internal view contract, since no access modifier is given, for general settings. It covers the
 * distance unit choice, the save path, switches for file functions, report saving, sound and SOR
 * export, the Apply state, and focus by element name.
 */
using Ralsanex.Kernos;
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
    interface IMvpViewGeneral : IMvpView
    {
        void SetDistanceUnit(FixedDataElement<Unit> distanceUnit);
        void SetEnableStateOfApply(bool isEnable);
        void SetFileSavePath(VariableDataElement<string> fileSavePath);
        void SetFileFunctionality(VariableDataElement<bool> enableFileFunctionality);
        void SetFocusToElement(string element); 
        void SetReportSaving(VariableDataElement<bool> enableReportSaving);
        void SetSoundNotifications(VariableDataElement<bool> enableSoundNotifications);
        void SetExportSOR(VariableDataElement<bool> exportSOR);
    }
}
