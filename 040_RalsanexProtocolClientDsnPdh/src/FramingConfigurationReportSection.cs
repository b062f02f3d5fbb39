/*
 * Builds a report section holding one label/value row for framing, placed in the detail band, and
 * exposes that row's list value item to a presenter through Framing. The constructor configures
 * the band, positions the row, then sets the captions. Wrapping and unwrapping view items is
 * passed straight to the row control.
 */
using System;
using System.ComponentModel;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Client.DsnPdh.Properties;

namespace Ralsanex.Protocol.Client.DsnPdh
{
  using System.Drawing;

  public class FramingConfigurationReportSection : ApplicationReportSection, IFramingConfigurationReportView
  {
    private readonly GenericLabelAndValueReportControl m_framingReportControl;
    /// <summary>
    /// Y where the next dynamic row goes; it starts at (10,10) and grows by each added control's
    /// height.
    /// </summary>
    private Point m_dynamicControlsStartLocation;
    private IContainer components;

    public FramingConfigurationReportSection()
    {
      // Runs before any dynamic control is added, so the detail band is configured and in Bands
      // first.
      InitializeComponent();

      m_dynamicControlsStartLocation = new Point(10, 10);

      m_framingReportControl = new GenericLabelAndValueReportControl();

      AddDynamicControl(m_framingReportControl);

      LoadStrings();
    }

    protected sealed override void OnWrapControlsInViewItems(IApplicationReportViewItemFactory factory)
    {
      m_framingReportControl.WrapControlsInViewItems(factory);
    }

    protected sealed override void OnUnwrapControlsFromViewItems()
    {
      m_framingReportControl.UnwrapControlsFromViewItems();
    }

    public IListViewItem Framing
    {
      get { return m_framingReportControl.ListValueViewItem; }
    }

    private void LoadStrings()
    {
      // The section title and the row label show the same caption.
      m_xrlblSectionTitle.Text = LanguageResources.FramingCaption;
      m_framingReportControl.Label.Text = LanguageResources.FramingCaption;
    }

    private void AddDynamicControl(GenericLabelAndValueReportControl control)
    {
      m_detailBand.Controls.Add(control.Label);
      m_detailBand.Controls.Add(control.Value);

      SetControlLocation(control);
    }

    private void SetControlLocation(GenericLabelAndValueReportControl control)
    {
      // Only Y changes; label and value keep their own X, so they share one row.
      control.Label.Location = new Point(control.Label.Location.X, m_dynamicControlsStartLocation.Y);
      control.Value.Location = new Point(control.Value.Location.X, m_dynamicControlsStartLocation.Y);

      // Example: start Y 10 and a control Height of 20 leave the next start at Y 30.
      m_dynamicControlsStartLocation.Offset(0, control.Height);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
      // 
      // m_detailBand
      // 
      this.m_detailBand.HeightF = 113.75F;
      // 
      // FramingConfigurationReportSection
      // 
      this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {this.m_detailBand});
      this.Version = "10.2";
      ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

    }

    #endregion
  }
}
