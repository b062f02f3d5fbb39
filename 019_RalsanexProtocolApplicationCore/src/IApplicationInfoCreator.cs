/*
 * Builds an application info object of the caller's chosen type from command-line arguments, using
 * a factory for demo mode manifests.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core{
   public interface IApplicationInfoCreator<TAppInfo> where TAppInfo : IClientApplicationInfo {

      #region IApplicationInfoCreator<TAppInfo> Members
      TAppInfo CreateFromCommandLine(ICollection<string> cmdLineArgs, IDemoModeManifestFactory demoMainfestFactory);
      #endregion

   }
}
