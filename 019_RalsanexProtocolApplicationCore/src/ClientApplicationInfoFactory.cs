/*
 * Base class for application-info factories. It supplies the creator itself through the new()
 * constraint and forwards the two demo-mode manifest calls to abstract hooks that a subclass must
 * implement. The interface members are implemented explicitly, so callers reach them only through
 * IClientApplicationInfoFactory or IDemoModeManifestFactory.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public abstract class ClientApplicationInfoFactory<TAppInfo, TAppInfoCreator> :
    IClientApplicationInfoFactory<TAppInfo, TAppInfoCreator>
    where TAppInfo : FrameworkTypes.IClientApplicationInfo
    where TAppInfoCreator : class, IApplicationInfoCreator<TAppInfo>, new()
    {
        #region Methods from IClientApplicationInfoFactory<TAppInfo, TAppInfoCreator>

        TAppInfoCreator IClientApplicationInfoFactory<TAppInfo, TAppInfoCreator>.Create()
        {
            // Each call returns a fresh creator; nothing is cached between calls.
            return new TAppInfoCreator();
        }

        #endregion Methods from IClientApplicationInfoFactory<TAppInfo, TAppInfoCreator>

        #region Methods from IDemoModeManifestFactory

        List<IProtocolModuleManifest> IDemoModeManifestFactory.CreateDemoModeModuleManifests(object manifestCreationArg)
        {
            return OnCreateDemoModeModuleManifests(manifestCreationArg);
        }

        IProtocolProductManifest IDemoModeManifestFactory.CreateDemoModeProductManifest(ModuleManifest moduleManifest)
        {
            return OnCreateDemoModeProductManifest(moduleManifest);
        }

        #endregion Methods from IDemoModeManifestFactory
	
        #region Overridables

        /// <summary>
        /// Subclasses build the demo module manifests; the creation argument is passed through
        /// unchanged.
        /// </summary>
        protected abstract List<IProtocolModuleManifest> OnCreateDemoModeModuleManifests(object manifestCreationArg);
        protected abstract IProtocolProductManifest OnCreateDemoModeProductManifest(ModuleManifest moduleManifest);

        #endregion Overridables
    }
}
