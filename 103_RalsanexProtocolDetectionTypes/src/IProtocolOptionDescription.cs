/*
 * Read-only contract for an option's fixed description: text ID, name, description and integer
 * index, with no status.
 */
using System;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProtocolOptionDescription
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

        int Index
        {
            get;
        }
    }
}
