/*
 * Declares a periodic save service for the current test. IsModified and IsExpired are the only two
 * members not marked NonProxied. Every other member carries that attribute: wiring of the
 * operation and activation controls, restore from a test portal with a bool result, the restore
 * and enable flags, file deletion, suspend, resume, dispose and an immediate save.
 */
namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
    using DatabaseTypes;

    public interface IPeriodicSaveService
    {
        void IsModified();
        void IsExpired();

        [NonProxied]
        void SetTestOperationCtrl(ITestOperationCtrl testOperationCtrl);

        [NonProxied]
        void SetTestActivationCtrl(ITestActivationCtrl testActivationCtrl);

        [NonProxied]
        void Dispose();

        [NonProxied]
        bool TryToRestore(ICtrlTestPortal testPortal);

        [NonProxied]
        bool RestoreRunningStatus {get; set;}

        [NonProxied]
        bool Enabled {get; set;}

        [NonProxied]
        void DeleteFile();

        [NonProxied]
        void Suspend();

        [NonProxied]
        void Resume();

        [NonProxied]
        void SaveCurrentTestNow();
    }
}
