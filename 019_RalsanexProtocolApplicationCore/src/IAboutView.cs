using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core
{
  /// <summary>
  /// About view stuff!
  /// </summary>
  public interface IAboutView : IApplicationViewContent
  {
    /// <summary>
    /// Gets the logo about.
    /// </summary>
    /// <value>The logo about.</value>
    IImageViewItem LogoAbout { get; }

    /// <summary>
    /// Gets the spon.
    /// </summary>
    /// <value>The spon.</value>
    ITextViewItem Spon { get; }

    /// <summary>
    /// Gets the version.
    /// </summary>
    /// <value>The version.</value>
    ITextViewItem Version { get; }

    /// <summary>
    /// Gets the product version details list.
    /// </summary>
    /// <value>The product version details list.</value>
    IListViewItem ProductVersionDetailsList { get; }

    /// <summary>
    /// Gets the copyright information.
    /// </summary>
    /// <value>The copyright information.</value>
    ITextViewItem CopyrightInformation { get; }

    /// <summary>
    /// Gets the email address.
    /// </summary>
    /// <value>The email address.</value>
    IClickableTextViewItem EmailAddress { get; }

    /// <summary>
    /// Gets the website.
    /// </summary>
    /// <value>The website.</value>
    IClickableTextViewItem Website { get; }

    /// <summary>
    /// Gets the fax.
    /// </summary>
    /// <value>The fax.</value>
    ITextViewItem Fax { get; }

    /// <summary>
    /// Gets the phone international.
    /// </summary>
    /// <value>The phone international.</value>
    ITextViewItem PhoneInternational { get; }

    /// <summary>
    /// Gets the phone toll free.
    /// </summary>
    /// <value>The phone toll free.</value>
    ITextViewItem PhoneTollFree { get; }

    /// <summary>
    /// Gets the module details button.
    /// </summary>
    /// <value>The module details button.</value>
    IButtonViewItem ModuleDetailsButton { get; }

    /// <summary>
    /// Gets the software options button.
    /// </summary>
    /// <value>The software options button.</value>
    IButtonViewItem SoftwareOptionsButton { get; }

    /// <summary>
    /// Gets the view license agreement button.
    /// </summary>
    /// <value>The view license agreement button.</value>
    IButtonViewItem ViewLicenseAgreementButton { get; }

    /// <summary>
    /// Gets the close button.
    /// </summary>
    /// <value>The close button.</value>
    IButtonViewItem CloseButton { get; }

    /// <summary>
    /// Gets the module details view.
    /// </summary>
    /// <value>The module details view.</value>
    IModuleDetailsView ModuleDetailsView { get; }

    /// <summary>
    /// Gets the title bar text.
    /// </summary>
    /// <value>The title bar text.</value>
    ITextViewItem TitleBarText { get; }
  }
}
