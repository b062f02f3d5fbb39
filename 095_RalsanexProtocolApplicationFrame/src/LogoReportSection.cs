/*
 * Report section that serves as the logo view: a single table row holding a picture box, whose
 * image the presenter sets through Logo and whose visibility ShowLogo switches.
 */
using System.Drawing;
using System.Diagnostics.CodeAnalysis;

using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Framework
{
  [SuppressMessage("Microsoft.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Name convention.")]
  public partial class LogoReportSection : ApplicationReportSection, ILogoReportView
  {
    #region Constructor Methods

    public LogoReportSection()
    {
      InitializeComponent();
    }

    #endregion


    #region ApplicationReportSection Overrides Methods

    /// <summary>
    /// The logo is exposed directly as an Image, not through view items, so there is nothing to
    /// wrap or unwrap.
    /// </summary>
    protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
    {
      //Nothing To Do Here.
    }

    protected sealed override void OnUnwrapControlsFromViewItems()
    {
      //Nothing To Do Here.
    }

    #endregion

    #region ILogoReportView Implemenentation Members

    public Image Logo
    {
      get {return m_xrPictureBoxLogo.Image;}
      set {m_xrPictureBoxLogo.Image = value;}
    }

    public void ShowLogo(bool logoVisible)
    {
      // Looks up the row by the name the designer gave it and hides or shows the whole row,
      // picture box included.
      m_logoTable.Rows[m_logoRow.Name].Visible = logoVisible;
    }

    #endregion
  }
}
