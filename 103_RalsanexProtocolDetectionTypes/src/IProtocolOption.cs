/*
 * Read-only view of a single option: text ID, name, description, integer index and a boolean
 * Status value.
 */
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos;

namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProtocolOption
    {
        string Description
        {
            get;
        }

        string Name
        {
            get;
        }

        string ID
        {
            get;
        }

        int OptionIndex
        {
            get;
        }

        bool Status
        {
            get;
        }
    }
}
