using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.EepromSections;
using Ralsanex.Protocol.ModuleDetection81x880.Properties;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Detection;
using Ralsanex.Protocol.ModuleDetection86xTypes;
using Ralsanex.Protocol.ModuleDetection81x880Types;

namespace Ralsanex.Protocol.ModuleDetection81x880
{
}
