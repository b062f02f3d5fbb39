/*
 * Registry view of one application: read-only title and install path.
 */
namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProtocolApplicationRegistry
    {
        string ApplicationTitle
        {
            get;
        }

        string InstallPath
        {
            get;
        }
    }
}
