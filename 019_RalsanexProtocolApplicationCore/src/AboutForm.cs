/*
 * Acts as the view for an About dialog. The constructor builds the designer layout and then
 * replaces the bracketed designer captions with LanguageResources strings.
 * OnWrapControlsInViewItems wraps each control that carries data or actions in a view item from
 * the given factory and exposes it through an IAboutView property, so other code reads and writes
 * values through those interfaces rather than through the controls. OnUnwrapControlsFromViewItems
 * sets view item properties back to null.
 */
#region Using Directives

using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
	public partial class AboutForm : ApplicationForm, IAboutView, IApplicationViewContent
	{
		#region Constructor

		public AboutForm ()
		{
			InitializeComponent ();

			// LoadStrings must follow InitializeComponent: the designer creates the controls and
			// assigns placeholder texts, so calling it earlier would hit null fields, and the
			// designer would then overwrite any texts it had set.
			LoadStrings ();
		}

		#endregion

		#region IApplicationView Implementation

		protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
		{
			// Only labels whose text varies are wrapped, such as the phone, fax, website and email
			// values. Their caption labels stay unwrapped because LoadStrings fills them with
			// fixed strings.
			LogoAbout = applicationUIFactory.CreatePictureBoxImageViewItem(m_pbProductLogo);
			Spon = applicationUIFactory.CreateTextViewItem(m_lblApplicationName);
			Version = applicationUIFactory.CreateTextViewItem(m_lblApplicationVersion);
			ProductVersionDetailsList = applicationUIFactory.CreateXListBoxListViewItem(m_lstProductVersionDetails);
			CopyrightInformation = applicationUIFactory.CreateTextViewItem(m_lblCopyRightInformation);
			ModuleDetailsButton = applicationUIFactory.CreateXButtonButtonViewItem(m_btnModuleDetails);
			SoftwareOptionsButton = applicationUIFactory.CreateXButtonButtonViewItem(m_btnSoftwareOptions);
			ViewLicenseAgreementButton = applicationUIFactory.CreateXButtonButtonViewItem(m_btnViewLicense);
			CloseButton = applicationUIFactory.CreateXButtonButtonViewItem(m_btnClose);
			PhoneTollFree = applicationUIFactory.CreateTextViewItem(m_lblCanadaAndUSAPhoneNumberValue);
			PhoneInternational = applicationUIFactory.CreateTextViewItem(m_lblInternationalPhoneNumberValue);
			Fax = applicationUIFactory.CreateTextViewItem(m_lblFaxNumber);
			// The website and email labels are XLinkLabel controls, so they are wrapped as
			// clickable text items instead of plain text items.
			Website = applicationUIFactory.CreateXLinkLabelViewItem(m_lblWebSiteValue);
			EmailAddress = applicationUIFactory.CreateXLinkLabelViewItem(m_lblEmailValue);
            // The form itself is wrapped as a text item, so text written through TitleBarText sets
            // the form's Text, which is its title bar caption.
            TitleBarText = applicationUIFactory.CreateTextViewItem(this);
			
		}

		protected override void OnUnwrapControlsFromViewItems()
		{
			LogoAbout = null;
			Spon = null;
			Version = null;
			ProductVersionDetailsList = null;
			CopyrightInformation = null;
			ModuleDetailsButton = null;
			SoftwareOptionsButton = null;
			ViewLicenseAgreementButton = null;
            CloseButton = null;
            TitleBarText = null;
		}

		#endregion

		#region Owned Methods

		/// <summary>
		/// Sets only the fixed captions and button labels. Values such as the version and the
		/// contact details stay as designer placeholders until they are written through the view
		/// items.
		/// </summary>
		private void LoadStrings()
		{
			m_lblProductVersionDetails.Text = LanguageResources.ProductVersionDetails;
			m_lblRightsReserved.Text = LanguageResources.AllRightsReserved;
			m_gbTechnicalSupport.Text = LanguageResources.TechnicalSupport;
			m_lblPhoneCaption.Text = LanguageResources.Phone;
			m_lblCanadaAndUSAPhoneNumberCaption.Text = LanguageResources.CanadaAndUSA;
			m_lblInternationalPhoneNumberCaption.Text = LanguageResources.International;
			m_lblFaxCaption.Text = LanguageResources.FaxCaption;
			m_lblWebSiteCaption.Text = LanguageResources.WebsiteCaption;
			m_lblEmailCaption.Text = LanguageResources.EmailCaption;
			m_btnModuleDetails.Text = LanguageResources.ModuleDetails;
			m_btnSoftwareOptions.Text = LanguageResources.SoftwareOptions;
			m_btnViewLicense.Text = LanguageResources.ViewLicenseAgreementButton;
			m_btnClose.Text = LanguageResources.Close;
		}

		#endregion

		#region IAboutView Implementation

		/// <summary>
		/// These properties have private setters and remain null until the controls are wrapped.
		/// </summary>
		public IImageViewItem LogoAbout { get; private set; }

		public ITextViewItem Spon { get; private set; }

		public ITextViewItem Version { get; private set; }

		public IListViewItem ProductVersionDetailsList { get; private set; }

		public ITextViewItem CopyrightInformation { get; private set; }

		public IClickableTextViewItem EmailAddress { get; private set; }

		public IClickableTextViewItem Website { get; private set; }

		public ITextViewItem Fax { get; private set; }

		public ITextViewItem PhoneInternational { get; private set; }

		public ITextViewItem PhoneTollFree { get; private set; }

		public IButtonViewItem ModuleDetailsButton { get; private set; }

		public IButtonViewItem SoftwareOptionsButton { get; private set; }

		public IButtonViewItem ViewLicenseAgreementButton { get; private set; }

		public IButtonViewItem CloseButton { get; private set; }

		public IModuleDetailsView ModuleDetailsView { get; private set; }

        public ITextViewItem TitleBarText { get; private set; }

        #endregion
	}
}
