using System;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Fills an about page view from an about page content; the view's licence agreement request
    /// runs the content's licence agreement action.
    /// </summary>
    public class AboutPagePresenter : IAboutPagePresenter
    {
        private readonly IAboutPageView m_view;
        private readonly AboutPageContent m_content;

        public AboutPagePresenter(IAboutPageView view, AboutPageContent content)
        {
            m_view = view;
            m_content = content;
            // The view is filled as the presenter is made (064's about action only makes it).
            InitializeAboutPageViewContents();
        }

        public void InitializeAboutPageViewContents()
        {
            m_view.AboutWindowTitle = m_content.AboutWindowTitle;
            m_view.ProductVendorLogo = m_content.ProductVendorLogo;
            m_view.ApplicationName = m_content.ApplicationName;
            m_view.ApplicationVersionDetails = m_content.ProductVersion;
            m_view.ProductVersionDetails = m_content.ProductVersionDetails;
            m_view.CopyRightInformation = m_content.CopyRightInformation;
            m_view.PhoneNumber1Caption = m_content.PhoneNumber1Caption;
            m_view.PhoneNumber1Value = m_content.PhoneNumber1Value;
            m_view.PhoneNumber2Caption = m_content.PhoneNumber2Caption;
            m_view.PhoneNumber2Value = m_content.PhoneNumber2Value;
            m_view.FaxNumber = m_content.FaxNumber;
            m_view.Website = m_content.Website;
            m_view.Email = m_content.EMail;
            m_view.ProductVendorName = m_content.ProductVendorName;
            m_view.ProductVendorAddress = m_content.ProductVendorAddress;
            m_view.ShowHideViewLicenseAgreement = m_content.ViewLicenseAgreementAction != null;
            m_view.ViewLicenseAgreement -= new EventHandler(OnViewLicenseAgreement);
            m_view.ViewLicenseAgreement += new EventHandler(OnViewLicenseAgreement);
        }

        private void OnViewLicenseAgreement(object sender, EventArgs e)
        {
            Ralsanex.Kernos.Framework.Core.Action action = m_content.ViewLicenseAgreementAction;
            if (action != null)
            {
                action.Execute();
            }
        }
    }
}
