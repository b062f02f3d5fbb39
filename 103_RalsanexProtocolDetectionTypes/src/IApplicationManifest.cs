/*
 * Read-only description of an application entry: its display name, icon, file name with arguments,
 * and a single-instance flag.
 */
using System.Drawing;

namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IApplicationManifest
    {
        string Arguments
        {
            get;
        }

        string FileName
        {
            get;
        }

        Icon Icon
        {
            get;
        }

        string Name
        {
            get;
        }

        bool SingleInstance
        {
            get;
        }
    }
}
