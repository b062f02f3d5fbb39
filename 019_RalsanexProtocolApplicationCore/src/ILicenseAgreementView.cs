/*
 * View that displays a license agreement read from a stream supplied by the caller.
 */
using System.IO;
using Ralsanex.Protocol.Application.FrameworkTypes;
namespace Ralsanex.Protocol.Application.Core
{
    public interface ILicenseAgreementView
        : IApplicationViewContent
    {
        void LoadLicense(Stream licenseStream);
    }
}
