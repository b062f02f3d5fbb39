/*
 * Shows the license agreement. When the view connects, the presenter turns the localized license
 * text into a stream and hands that stream to the view to load.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Application.Core
{
    using System.IO;
    using System.Text;

    using Properties;

    public class LicenseAgreementPresenter : DbModelApplicationViewPresenter
    {
        private ILicenseAgreementView View { get; set; }
        private ILicenseAgreementModelProvider ModelProvider { get; set; }

        public LicenseAgreementPresenter(ILicenseAgreementView view, ILicenseAgreementModelProvider modelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            View = view;
            ModelProvider = modelProvider;
        }

        protected override void OnApplicationConnectView()
        {
            string text = LanguageResources.License;
            // The text is encoded as UTF-8 bytes so the view receives it as a stream, not a
            // string.
            byte[] byteArray = Encoding.UTF8.GetBytes(text);

            // The stream is disposed as soon as LoadLicense returns, so the view must read
            // everything it needs during that call.
            using (MemoryStream stream = new MemoryStream(byteArray))
            {
                View.LoadLicense(stream);
            }
        }
    }
}
