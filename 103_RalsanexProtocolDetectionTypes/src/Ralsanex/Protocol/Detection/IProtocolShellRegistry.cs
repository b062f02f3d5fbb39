/*
 * Shell registry contract that holds a single install path string, which can be both read and
 * written.
 */
using Ralsanex.Kernos;
using Microsoft.Win32;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Kernos.Platform.Detection;

namespace Ralsanex.Protocol.Detection
{
    public interface IProtocolShellRegistry
    {
        string InstallPath1 
        { 
            get; 
            set; 
        }
    }
}
