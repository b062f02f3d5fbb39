/*
 * Demo mode manifest factory that also creates the application info creator; the new() constraint
 * requires the creator to be a class with a public parameterless constructor.
 */
using System.Xml.Serialization;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core.Configuration;
using Ralsanex.Kernos.Framework.Core.Manifest;
using System.ServiceModel;

namespace Ralsanex.Protocol.Application.Core {
   public interface IClientApplicationInfoFactory<TAppInfo, TAppInfoCreator> : IDemoModeManifestFactory
      where TAppInfo : IClientApplicationInfo
      where TAppInfoCreator : class, IApplicationInfoCreator<TAppInfo>, new() {
      TAppInfoCreator Create();
   }
}
