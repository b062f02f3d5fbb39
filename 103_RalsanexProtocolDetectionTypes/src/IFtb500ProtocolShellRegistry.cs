/*
 * Four path strings (data, configuration, help and common files). Each one can be both read and
 * written through this contract.
 */
namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IFtb500ProtocolShellRegistry
    {
        string DataPath
        {
            get;
            set;
        }

        string ConfigPath
        {
            get;
            set;
        }

        string HelpPath
        {
            get;
            set;
        }

        string CommonFilesPath
        {
            get;
            set;
        }
    }
}
