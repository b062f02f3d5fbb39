/*
 * Extends the centralized error injection controller with database controller and processor roles.
 * Adds registration of injection object IDs and write-only default injection and service-enable
 * settings.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    public interface ICentralizedErrorInjectionCtrlFwk : ICentralizedErrorInjectionCtrl, IDbObjectController, IDbObjectProcessor
    {
        void RegisterErrorInjectionId(IDbObjectID id);
        void UnregisterErrorInjectionId(IDbObjectID id);

        IDbObjectID DefaultInjection { set; }
        bool ServiceEnable { set; }
    }
}
