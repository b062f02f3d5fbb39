/*
 * Client application info, adding the platform, product, application and per-module manifests, the
 * data and documents folder paths, and flags for demo mode and target simulation.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Application.FrameworkTypes
{
	public interface IClientApplicationInfo : IApplicationInfo
	{
		PlatformManifest PlatformManifest { get; }
		IProtocolProductManifest ProductManifest { get; }
		IProtocolApplicationManifest ApplicationManifest { get; }
		List<IProtocolModuleManifest> ModuleManifests { get; }
		string ApplicationDataPath { get; }
		string UserDocumentsPath { get; }
		bool IsDemoModeEnabled { get; }
		bool IsTargetSimulationEnabled { get; }
	}
}
