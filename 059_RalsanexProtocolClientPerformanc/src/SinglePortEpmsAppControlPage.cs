/*
 * Shows error-performance counters for one port as a table of up to twelve rows, with three
 * columns: counter name, near-end value and far-end value. Assigning Standard stores the chosen
 * standard and runs one Configure method. That method shows or hides all twelve rows, sets their
 * name texts and the title label, and shows or hides the far-end panel. OnWrapControlsInViewItems
 * later reads the same stored standard. It builds fresh near-end and far-end EpmsViewItem groups
 * and fills them with text view items around the value labels of the rows that standard uses.
 * Standard should therefore be set before wrapping; unwrapping drops both groups again.
 */
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.PerformanceMonitoring.Properties;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
    public partial class SinglePortEpmsAppControlPage : ApplicationControl, ISinglePortEpmsAppControlView, IApplicationViewContent
    {
        #region Construction

            /// <summary>
            /// The constructor does not pick a standard, so every counter row keeps the hidden
            /// state the designer gives it until Standard is assigned.
            /// </summary>
            public SinglePortEpmsAppControlPage()
            {
                // Must run first: it creates every label and the far-end panel that LoadStrings
                // and the Configure methods write to.
                InitializeComponent();
                // The columns grow with their font past the size the hosting page gives: the page grows to them.
                AutoSize = true;
                // Replaces the designer's fixed column header texts with localized ones.
                LoadStrings();   
            }

        #endregion

        #region Configure Counters

            /// <summary>
            /// Setting this property reconfigures the visible rows at once. It does not rebuild the
            /// view item groups; those are built from the stored value only when
            /// OnWrapControlsInViewItems runs.
            /// </summary>
            public EpmsStandard Standard
            {
                get { return m_standard; }
                set 
                { 
                    // Stored before the switch so that a later wrap call sees the same standard
                    // that the rows were configured for.
                    m_standard = value;

                    // There is no default branch. A value not listed here is still stored, but the
                    // rows, title and panel keep whatever the previous configuration set.
                    switch (m_standard)
                    {
                        case ( EpmsStandard.G821):                  ConfigureG821();               break;
                        case ( EpmsStandard.G826Ism):               ConfigureG826Ism();            break;
                        case ( EpmsStandard.G826IsmShort):          ConfigureG826IsmShort();       break;
                        case ( EpmsStandard.G828Ism):               ConfigureG828Ism();            break;
                        case ( EpmsStandard.G829Ism):               ConfigureG829Ism();            break;
                        case ( EpmsStandard.M2100Oosm):             ConfigureM2100Oosm();          break;
                        case ( EpmsStandard.M2100Ism):              ConfigureM2100Ism();           break;
				        case ( EpmsStandard.M2101Ism):              ConfigureM2101Ism();	       break;
                    }
                }
            }
            
        #endregion

        #region IApplicationControl

            /// <summary>
            /// Builds both groups anew on every call and passes the stored standard to each, so
            /// items from an earlier wrap are not carried over. The row-to-property mapping in each
            /// Wrap method mirrors the row order of the matching Configure method.
            /// </summary>
            protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
            {
                // Both groups must exist before the switch, because each Wrap method assigns
                // properties on them directly.
                NearEndViewItems = new EpmsViewItem(m_standard);
                FarEndViewItems = new EpmsViewItem(m_standard);

                // Like the Standard setter, this has no default branch. For an unlisted standard,
                // both groups exist but none of their item properties are assigned here.
                switch (m_standard)
                {
                    case (EpmsStandard.G821):                  WrapG821ViewItems(applicationUIFactory);              break;
                    case (EpmsStandard.G826Ism):               WrapG826IsmViewItems(applicationUIFactory);           break;
                    case (EpmsStandard.G826IsmShort):          WrapG826IsmShortViewItems(applicationUIFactory);      break;
                    case (EpmsStandard.G828Ism):               WrapG828IsmViewItems(applicationUIFactory);           break;
                    case (EpmsStandard.G829Ism):               WrapG829IsmViewItems(applicationUIFactory);           break;
                    case (EpmsStandard.M2100Ism):              WrapM2100IsmViewItems(applicationUIFactory);          break;
                    case (EpmsStandard.M2100Oosm):             WrapM2100OosmViewItems(applicationUIFactory);         break;
				    case (EpmsStandard.M2101Ism):              WrapM2101IsmViewItems(applicationUIFactory);		     break;
                
                }
            }

            /// <summary>
            /// Clearing both references means NearEndViewItems and FarEndViewItems read as null
            /// after unwrapping, just as they do before the first wrap.
            /// </summary>
            protected override void OnUnwrapControlsFromViewItems()
            {
                NearEndViewItems = null;
                FarEndViewItems = null;
            }
            
        #endregion

        #region Private Methods

            /// <summary>
            /// Only the two column headers are localized here. The title and row name texts are set
            /// per standard by the Configure methods.
            /// </summary>
            private void LoadStrings()
            {
                m_lblNearEndP1.Text                 = LanguageResources.NearEnd;
                m_lblFarEndP1.Text                  = LanguageResources.FarEnd; 
            }
            /// <summary>
            /// Enables rows 1 to 8 and hides rows 9 to 12. Every Configure method touches all
            /// twelve rows, so switching standards never leaves a row visible from the previous
            /// one.
            /// </summary>
            private void ConfigureG821()
            {
                EnableCounterRow(m_lblCounterName1, m_lblCounterNearEnd1Port1, m_lblCounterFarEnd1Port1, LanguageResources.Efs);
                EnableCounterRow(m_lblCounterName2, m_lblCounterNearEnd2Port1, m_lblCounterFarEnd2Port1, LanguageResources.Ec);
                EnableCounterRow(m_lblCounterName3, m_lblCounterNearEnd3Port1, m_lblCounterFarEnd3Port1, LanguageResources.Es);
                EnableCounterRow(m_lblCounterName4, m_lblCounterNearEnd4Port1, m_lblCounterFarEnd4Port1, LanguageResources.Ses);
                EnableCounterRow(m_lblCounterName5, m_lblCounterNearEnd5Port1, m_lblCounterFarEnd5Port1, LanguageResources.Uas);
                EnableCounterRow(m_lblCounterName6, m_lblCounterNearEnd6Port1, m_lblCounterFarEnd6Port1, LanguageResources.Esr);
                EnableCounterRow(m_lblCounterName7, m_lblCounterNearEnd7Port1, m_lblCounterFarEnd7Port1, LanguageResources.Sesr);
                EnableCounterRow(m_lblCounterName8, m_lblCounterNearEnd8Port1, m_lblCounterFarEnd8Port1, LanguageResources.Dm);
                // Rows 9 to 12 are hidden and their name text cleared, so a shorter standard hides
                // rows a longer one had shown.
                DisableCounterRow(m_lblCounterName9, m_lblCounterNearEnd9Port1, m_lblCounterFarEnd9Port1);
                DisableCounterRow(m_lblCounterName10, m_lblCounterNearEnd10Port1, m_lblCounterFarEnd10Port1);
                DisableCounterRow(m_lblCounterName11, m_lblCounterNearEnd11Port1, m_lblCounterFarEnd11Port1);
                DisableCounterRow(m_lblCounterName12, m_lblCounterNearEnd12Port1, m_lblCounterFarEnd12Port1);

                m_lblStandard.Text = LanguageResources.G821;
                // Hides the whole far-end column. The far-end value labels sit inside this panel,
                // so they stay hidden even though EnableCounterRow set each of them visible.
                m_pnlFarEnd.Visible = false;
            }
            /// <summary>
            /// Shows nine rows, 1 to 9, and keeps the far-end column visible.
            /// </summary>
            private void ConfigureG826Ism()
            {
                EnableCounterRow(m_lblCounterName1, m_lblCounterNearEnd1Port1, m_lblCounterFarEnd1Port1, LanguageResources.Efs);
                EnableCounterRow(m_lblCounterName2, m_lblCounterNearEnd2Port1, m_lblCounterFarEnd2Port1, LanguageResources.Eb);
                EnableCounterRow(m_lblCounterName3, m_lblCounterNearEnd3Port1, m_lblCounterFarEnd3Port1, LanguageResources.Es);
                EnableCounterRow(m_lblCounterName4, m_lblCounterNearEnd4Port1, m_lblCounterFarEnd4Port1, LanguageResources.Ses);
                EnableCounterRow(m_lblCounterName5, m_lblCounterNearEnd5Port1, m_lblCounterFarEnd5Port1, LanguageResources.Bbe);
                EnableCounterRow(m_lblCounterName6, m_lblCounterNearEnd6Port1, m_lblCounterFarEnd6Port1, LanguageResources.Uas);
                EnableCounterRow(m_lblCounterName7, m_lblCounterNearEnd7Port1, m_lblCounterFarEnd7Port1, LanguageResources.Esr);
                EnableCounterRow(m_lblCounterName8, m_lblCounterNearEnd8Port1, m_lblCounterFarEnd8Port1, LanguageResources.Sesr);
                EnableCounterRow(m_lblCounterName9, m_lblCounterNearEnd9Port1, m_lblCounterFarEnd9Port1, LanguageResources.Bber);
                DisableCounterRow(m_lblCounterName10, m_lblCounterNearEnd10Port1, m_lblCounterFarEnd10Port1);
                DisableCounterRow(m_lblCounterName11, m_lblCounterNearEnd11Port1, m_lblCounterFarEnd11Port1);
                DisableCounterRow(m_lblCounterName12, m_lblCounterNearEnd12Port1, m_lblCounterFarEnd12Port1);

                m_lblStandard.Text = LanguageResources.G826ISM;
                m_pnlFarEnd.Visible = true;
            }
            /// <summary>
            /// Uses only rows 1 to 3, so the table shrinks to three counters, with rows 4 to 12
            /// hidden.
            /// </summary>
            private void ConfigureG826IsmShort()
            {
                EnableCounterRow(m_lblCounterName1, m_lblCounterNearEnd1Port1, m_lblCounterFarEnd1Port1, LanguageResources.Ses);
                EnableCounterRow(m_lblCounterName2, m_lblCounterNearEnd2Port1, m_lblCounterFarEnd2Port1, LanguageResources.Uas);
                EnableCounterRow(m_lblCounterName3, m_lblCounterNearEnd3Port1, m_lblCounterFarEnd3Port1, LanguageResources.Sesr);
                DisableCounterRow(m_lblCounterName4, m_lblCounterNearEnd4Port1, m_lblCounterFarEnd4Port1);
                DisableCounterRow(m_lblCounterName5, m_lblCounterNearEnd5Port1, m_lblCounterFarEnd5Port1);
                DisableCounterRow(m_lblCounterName6, m_lblCounterNearEnd6Port1, m_lblCounterFarEnd6Port1);
                DisableCounterRow(m_lblCounterName7, m_lblCounterNearEnd7Port1, m_lblCounterFarEnd7Port1);
                DisableCounterRow(m_lblCounterName8, m_lblCounterNearEnd8Port1, m_lblCounterFarEnd8Port1);
                DisableCounterRow(m_lblCounterName9, m_lblCounterNearEnd9Port1, m_lblCounterFarEnd9Port1);
                DisableCounterRow(m_lblCounterName10, m_lblCounterNearEnd10Port1, m_lblCounterFarEnd10Port1);
                DisableCounterRow(m_lblCounterName11, m_lblCounterNearEnd11Port1, m_lblCounterFarEnd11Port1);
                DisableCounterRow(m_lblCounterName12, m_lblCounterNearEnd12Port1, m_lblCounterFarEnd12Port1);

                // Shares its title text with ConfigureG826Ism, so the title alone does not tell
                // the two layouts apart.
                m_lblStandard.Text = LanguageResources.G826ISM;
                m_pnlFarEnd.Visible = true;
            }
            /// <summary>
            /// Uses the most rows of any standard here: rows 1 to 11. Only row 12 stays hidden.
            /// </summary>
            private void ConfigureG828Ism()
            {
                EnableCounterRow(m_lblCounterName1, m_lblCounterNearEnd1Port1, m_lblCounterFarEnd1Port1, LanguageResources.Efs);
                EnableCounterRow(m_lblCounterName2, m_lblCounterNearEnd2Port1, m_lblCounterFarEnd2Port1, LanguageResources.Eb);
                EnableCounterRow(m_lblCounterName3, m_lblCounterNearEnd3Port1, m_lblCounterFarEnd3Port1, LanguageResources.Es);
                EnableCounterRow(m_lblCounterName4, m_lblCounterNearEnd4Port1, m_lblCounterFarEnd4Port1, LanguageResources.Ses);
                EnableCounterRow(m_lblCounterName5, m_lblCounterNearEnd5Port1, m_lblCounterFarEnd5Port1, LanguageResources.Bbe);
                EnableCounterRow(m_lblCounterName6, m_lblCounterNearEnd6Port1, m_lblCounterFarEnd6Port1, LanguageResources.Uas);
                EnableCounterRow(m_lblCounterName7, m_lblCounterNearEnd7Port1, m_lblCounterFarEnd7Port1, LanguageResources.Esr);
                EnableCounterRow(m_lblCounterName8, m_lblCounterNearEnd8Port1, m_lblCounterFarEnd8Port1, LanguageResources.Sesr);
                EnableCounterRow(m_lblCounterName9, m_lblCounterNearEnd9Port1, m_lblCounterFarEnd9Port1, LanguageResources.Bber);
                EnableCounterRow(m_lblCounterName10, m_lblCounterNearEnd10Port1, m_lblCounterFarEnd10Port1, LanguageResources.Sep);
                EnableCounterRow(m_lblCounterName11, m_lblCounterNearEnd11Port1, m_lblCounterFarEnd11Port1, LanguageResources.Sepi);
                // Row 12 is not enabled by any Configure method in this class, so it stays hidden
                // whatever the standard.
                DisableCounterRow(m_lblCounterName12, m_lblCounterNearEnd12Port1, m_lblCounterFarEnd12Port1);
                
                m_lblStandard.Text = LanguageResources.G828ISM;
                m_pnlFarEnd.Visible = true;
            }
            /// <summary>
            /// Same nine row names in the same order as ConfigureG826Ism; only the title text
            /// differs.
            /// </summary>
            private void ConfigureG829Ism()
            {
                EnableCounterRow(m_lblCounterName1, m_lblCounterNearEnd1Port1, m_lblCounterFarEnd1Port1, LanguageResources.Efs);
                EnableCounterRow(m_lblCounterName2, m_lblCounterNearEnd2Port1, m_lblCounterFarEnd2Port1, LanguageResources.Eb);
                EnableCounterRow(m_lblCounterName3, m_lblCounterNearEnd3Port1, m_lblCounterFarEnd3Port1, LanguageResources.Es);
                EnableCounterRow(m_lblCounterName4, m_lblCounterNearEnd4Port1, m_lblCounterFarEnd4Port1, LanguageResources.Ses);
                EnableCounterRow(m_lblCounterName5, m_lblCounterNearEnd5Port1, m_lblCounterFarEnd5Port1, LanguageResources.Bbe);
                EnableCounterRow(m_lblCounterName6, m_lblCounterNearEnd6Port1, m_lblCounterFarEnd6Port1, LanguageResources.Uas);
                EnableCounterRow(m_lblCounterName7, m_lblCounterNearEnd7Port1, m_lblCounterFarEnd7Port1, LanguageResources.Esr);
                EnableCounterRow(m_lblCounterName8, m_lblCounterNearEnd8Port1, m_lblCounterFarEnd8Port1, LanguageResources.Sesr);
                EnableCounterRow(m_lblCounterName9, m_lblCounterNearEnd9Port1, m_lblCounterFarEnd9Port1, LanguageResources.Bber);
                DisableCounterRow(m_lblCounterName10, m_lblCounterNearEnd10Port1, m_lblCounterFarEnd10Port1);
                DisableCounterRow(m_lblCounterName11, m_lblCounterNearEnd11Port1, m_lblCounterFarEnd11Port1);
                DisableCounterRow(m_lblCounterName12, m_lblCounterNearEnd12Port1, m_lblCounterFarEnd12Port1);
                
                m_lblStandard.Text = LanguageResources.G829ISM;
                m_pnlFarEnd.Visible = true;
            }
            /// <summary>
            /// Three rows, 1 to 3, with near-end values only. The far-end panel is hidden below,
            /// and the matching Wrap method binds no far-end items.
            /// </summary>
            private void ConfigureM2100Oosm()
            {
                EnableCounterRow(m_lblCounterName1, m_lblCounterNearEnd1Port1, m_lblCounterFarEnd1Port1, LanguageResources.Es);
                EnableCounterRow(m_lblCounterName2, m_lblCounterNearEnd2Port1, m_lblCounterFarEnd2Port1, LanguageResources.Ses);
                EnableCounterRow(m_lblCounterName3, m_lblCounterNearEnd3Port1, m_lblCounterFarEnd3Port1, LanguageResources.Uas);
                DisableCounterRow(m_lblCounterName4, m_lblCounterNearEnd4Port1, m_lblCounterFarEnd4Port1);
                DisableCounterRow(m_lblCounterName5, m_lblCounterNearEnd5Port1, m_lblCounterFarEnd5Port1);
                DisableCounterRow(m_lblCounterName6, m_lblCounterNearEnd6Port1, m_lblCounterFarEnd6Port1);
                DisableCounterRow(m_lblCounterName7, m_lblCounterNearEnd7Port1, m_lblCounterFarEnd7Port1);
                DisableCounterRow(m_lblCounterName8, m_lblCounterNearEnd8Port1, m_lblCounterFarEnd8Port1);
                DisableCounterRow(m_lblCounterName9, m_lblCounterNearEnd9Port1, m_lblCounterFarEnd9Port1);
                DisableCounterRow(m_lblCounterName10, m_lblCounterNearEnd10Port1, m_lblCounterFarEnd10Port1);
                DisableCounterRow(m_lblCounterName11, m_lblCounterNearEnd11Port1, m_lblCounterFarEnd11Port1);
                DisableCounterRow(m_lblCounterName12, m_lblCounterNearEnd12Port1, m_lblCounterFarEnd12Port1);

                m_lblStandard.Text = LanguageResources.M2100OOSM;
                // With the panel hidden, the page shows only the name and near-end columns for
                // this standard.
                m_pnlFarEnd.Visible = false;
            }
            /// <summary>
            /// Same three row names as ConfigureM2100Oosm, but the far-end column stays visible and
            /// is wrapped too.
            /// </summary>
            private void ConfigureM2100Ism()
            {
                EnableCounterRow(m_lblCounterName1, m_lblCounterNearEnd1Port1, m_lblCounterFarEnd1Port1, LanguageResources.Es);
                EnableCounterRow(m_lblCounterName2, m_lblCounterNearEnd2Port1, m_lblCounterFarEnd2Port1, LanguageResources.Ses);
                EnableCounterRow(m_lblCounterName3, m_lblCounterNearEnd3Port1, m_lblCounterFarEnd3Port1, LanguageResources.Uas);
                DisableCounterRow(m_lblCounterName4, m_lblCounterNearEnd4Port1, m_lblCounterFarEnd4Port1);
                DisableCounterRow(m_lblCounterName5, m_lblCounterNearEnd5Port1, m_lblCounterFarEnd5Port1);
                DisableCounterRow(m_lblCounterName6, m_lblCounterNearEnd6Port1, m_lblCounterFarEnd6Port1);
                DisableCounterRow(m_lblCounterName7, m_lblCounterNearEnd7Port1, m_lblCounterFarEnd7Port1);
                DisableCounterRow(m_lblCounterName8, m_lblCounterNearEnd8Port1, m_lblCounterFarEnd8Port1);
                DisableCounterRow(m_lblCounterName9, m_lblCounterNearEnd9Port1, m_lblCounterFarEnd9Port1);
                DisableCounterRow(m_lblCounterName10, m_lblCounterNearEnd10Port1, m_lblCounterFarEnd10Port1);
                DisableCounterRow(m_lblCounterName11, m_lblCounterNearEnd11Port1, m_lblCounterFarEnd11Port1);
                DisableCounterRow(m_lblCounterName12, m_lblCounterNearEnd12Port1, m_lblCounterFarEnd12Port1);

                m_lblStandard.Text = LanguageResources.M2100ISM;
                m_pnlFarEnd.Visible = true;
            }
            /// <summary>
            /// Four rows, 1 to 4, with rows 5 to 12 hidden and the far-end column visible.
            /// </summary>
            private void ConfigureM2101Ism()
            {
                EnableCounterRow(m_lblCounterName1, m_lblCounterNearEnd1Port1, m_lblCounterFarEnd1Port1, LanguageResources.Es);
                EnableCounterRow(m_lblCounterName2, m_lblCounterNearEnd2Port1, m_lblCounterFarEnd2Port1, LanguageResources.Ses);
                EnableCounterRow(m_lblCounterName3, m_lblCounterNearEnd3Port1, m_lblCounterFarEnd3Port1, LanguageResources.Bbe);
                EnableCounterRow(m_lblCounterName4, m_lblCounterNearEnd4Port1, m_lblCounterFarEnd4Port1, LanguageResources.Uas);
                DisableCounterRow(m_lblCounterName5, m_lblCounterNearEnd5Port1, m_lblCounterFarEnd5Port1);
                DisableCounterRow(m_lblCounterName6, m_lblCounterNearEnd6Port1, m_lblCounterFarEnd6Port1);
                DisableCounterRow(m_lblCounterName7, m_lblCounterNearEnd7Port1, m_lblCounterFarEnd7Port1);
                DisableCounterRow(m_lblCounterName8, m_lblCounterNearEnd8Port1, m_lblCounterFarEnd8Port1);
                DisableCounterRow(m_lblCounterName9, m_lblCounterNearEnd9Port1, m_lblCounterFarEnd9Port1);
                DisableCounterRow(m_lblCounterName10, m_lblCounterNearEnd10Port1, m_lblCounterFarEnd10Port1);
                DisableCounterRow(m_lblCounterName11, m_lblCounterNearEnd11Port1, m_lblCounterFarEnd11Port1);
                DisableCounterRow(m_lblCounterName12, m_lblCounterNearEnd12Port1, m_lblCounterFarEnd12Port1);

                m_lblStandard.Text = LanguageResources.M2101ISM;
                m_pnlFarEnd.Visible = true;
            }
            /// <summary>
            /// Shows all three labels of one row and sets only the name text. The value labels keep
            /// their current text, which is the designer placeholder until a view item writes to
            /// them.
            /// </summary>
            private void EnableCounterRow(XLabel rowHeader, XLabel nearEndValue, XLabel farEndValue, string rowHeaderText)
            {
                rowHeader.Visible   = true;
                nearEndValue.Visible= true;
                farEndValue.Visible = true;
                // The name text is set after the visibility changes; all three labels share one
                // row position, so the row appears with its name filled in.
                rowHeader.Text = rowHeaderText;
            }
            /// <summary>
            /// The counterpart of EnableCounterRow. It hides the three labels of one row so that a
            /// standard with fewer counters shows no leftover rows.
            /// </summary>
            private void DisableCounterRow(XLabel rowHeader, XLabel nearEndValue, XLabel farEndValue)
            {
                rowHeader.Visible   = false;
                nearEndValue.Visible= false;
                farEndValue.Visible = false;
                // Clearing the name text means a hidden row keeps no label from a previous
                // standard if it is later shown again.
                rowHeader.Text = "";
            }
            /// <summary>
            /// Binds eight counters, rows 1 to 8, on both ends. Each row's near-end and far-end
            /// value labels go to the same-named property of the near-end and far-end groups.
            /// </summary>
            private void WrapG821ViewItems(IApplicationUIFactory applicationUIFactory)
            {
                NearEndViewItems.EfsViewItem   			    = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd1Port1);
                FarEndViewItems.EfsViewItem  			    = applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd1Port1);
                NearEndViewItems.EcViewItem   			    = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd2Port1);
                FarEndViewItems.EcViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd2Port1);
                NearEndViewItems.EsViewItem     			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd3Port1);
                FarEndViewItems.EsViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd3Port1);
                NearEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd4Port1);
                FarEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd4Port1);
                NearEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd5Port1);
                FarEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd5Port1);
                NearEndViewItems.EsrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd6Port1);
                FarEndViewItems.EsrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd6Port1);
                NearEndViewItems.SesrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd7Port1);
                FarEndViewItems.SesrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd7Port1);
                // Row 8 is the last row bound for this standard, matching the last row
                // ConfigureG821 enables.
                NearEndViewItems.DmViewItem      	        = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd8Port1);
                FarEndViewItems.DmViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd8Port1);
            }
            /// <summary>
            /// Binds rows 1 to 9 on both ends, in the same row order that ConfigureG826Ism uses for
            /// its name texts.
            /// </summary>
            private void WrapG826IsmViewItems(IApplicationUIFactory applicationUIFactory)
            {
                NearEndViewItems.EfsViewItem   			    = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd1Port1);
                FarEndViewItems.EfsViewItem  			    = applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd1Port1);
                NearEndViewItems.EcViewItem   			    = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd2Port1);
                FarEndViewItems.EcViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd2Port1);
                NearEndViewItems.EsViewItem     			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd3Port1);
                FarEndViewItems.EsViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd3Port1);
                NearEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd4Port1);
                FarEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd4Port1);
                NearEndViewItems.BbeViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd5Port1);
                FarEndViewItems.BbeViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd5Port1);
                NearEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd6Port1);
                FarEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd6Port1);
                NearEndViewItems.EsrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd7Port1);
                FarEndViewItems.EsrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd7Port1);
                NearEndViewItems.SesrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd8Port1);
                FarEndViewItems.SesrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd8Port1);
                NearEndViewItems.BberViewItem               = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd9Port1);
                FarEndViewItems.BberViewItem                = applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd9Port1);
            }
            /// <summary>
            /// Binds only three counters, rows 1 to 3. Every other item property in both groups is
            /// left unassigned.
            /// </summary>
            private void WrapG826IsmShortViewItems(IApplicationUIFactory applicationUIFactory)
            {
                NearEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd1Port1);
                FarEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd1Port1);
                NearEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd2Port1);
                FarEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd2Port1);
                NearEndViewItems.SesrViewItem                  = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd3Port1);
                FarEndViewItems.SesrViewItem                   = applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd3Port1);
            }
            /// <summary>
            /// Binds rows 1 to 11 on both ends. The first nine bindings match WrapG826IsmViewItems,
            /// and rows 10 and 11 add two further properties.
            /// </summary>
            private void WrapG828IsmViewItems(IApplicationUIFactory applicationUIFactory)
            {
                NearEndViewItems.EfsViewItem   			    = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd1Port1);
                FarEndViewItems.EfsViewItem  			    = applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd1Port1);
                NearEndViewItems.EcViewItem   			    = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd2Port1);
                FarEndViewItems.EcViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd2Port1);
                NearEndViewItems.EsViewItem     			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd3Port1);
                FarEndViewItems.EsViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd3Port1);
                NearEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd4Port1);
                FarEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd4Port1);
                NearEndViewItems.BbeViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd5Port1);
                FarEndViewItems.BbeViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd5Port1);
                NearEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd6Port1);
                FarEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd6Port1);
                NearEndViewItems.EsrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd7Port1);
                FarEndViewItems.EsrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd7Port1);
                NearEndViewItems.SesrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd8Port1);
                FarEndViewItems.SesrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd8Port1);
                NearEndViewItems.BberViewItem               = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd9Port1);
                FarEndViewItems.BberViewItem                = applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd9Port1);
                // Rows 10 and 11 are bound only for this standard, matching the only Configure
                // method that enables them.
                NearEndViewItems.SepViewItem               = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd10Port1);
                FarEndViewItems.SepViewItem                = applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd10Port1);
                NearEndViewItems.SepiViewItem              = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd11Port1);
                FarEndViewItems.SepiViewItem               = applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd11Port1);
            }
            /// <summary>
            /// Binds the same nine rows to the same properties as WrapG826IsmViewItems.
            /// </summary>
            private void WrapG829IsmViewItems(IApplicationUIFactory applicationUIFactory)
            {
                NearEndViewItems.EfsViewItem   			    = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd1Port1);
                FarEndViewItems.EfsViewItem  			    = applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd1Port1);
                NearEndViewItems.EcViewItem   			    = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd2Port1);
                FarEndViewItems.EcViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd2Port1);
                NearEndViewItems.EsViewItem     			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd3Port1);
                FarEndViewItems.EsViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd3Port1);
                NearEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd4Port1);
                FarEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd4Port1);
                NearEndViewItems.BbeViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd5Port1);
                FarEndViewItems.BbeViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd5Port1);
                NearEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd6Port1);
                FarEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd6Port1);
                NearEndViewItems.EsrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd7Port1);
                FarEndViewItems.EsrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd7Port1);
                NearEndViewItems.SesrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd8Port1);
                FarEndViewItems.SesrViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd8Port1);
                NearEndViewItems.BberViewItem               = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd9Port1);
                FarEndViewItems.BberViewItem                = applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd9Port1);
            }
            /// <summary>
            /// Binds near-end items only. FarEndViewItems is still created in
            /// OnWrapControlsInViewItems, but none of its item properties is assigned for this
            /// standard.
            /// </summary>
            private void WrapM2100OosmViewItems(IApplicationUIFactory applicationUIFactory)
            {
                NearEndViewItems.EsViewItem     			 = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd1Port1);
                NearEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd2Port1);
                NearEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd3Port1);
            }
            /// <summary>
            /// Binds rows 1 to 3 on both ends, matching the three rows ConfigureM2100Ism enables.
            /// </summary>
            private void WrapM2100IsmViewItems(IApplicationUIFactory applicationUIFactory)
            {
                NearEndViewItems.EsViewItem     			 = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd1Port1);
                FarEndViewItems.EsViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd1Port1);
                NearEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd2Port1);
                FarEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd2Port1);
                NearEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd3Port1);
                FarEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd3Port1);
            }
            /// <summary>
            /// Binds rows 1 to 4 on both ends. The third row goes to the property named like the
            /// third row's name text in ConfigureM2101Ism.
            /// </summary>
            private void WrapM2101IsmViewItems(IApplicationUIFactory applicationUIFactory)
            {
                NearEndViewItems.EsViewItem     			 = applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd1Port1);
                FarEndViewItems.EsViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd1Port1);
                NearEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd2Port1);
                FarEndViewItems.SesViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd2Port1);
                NearEndViewItems.BbeViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd3Port1);
                FarEndViewItems.BbeViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd3Port1);
                NearEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterNearEnd4Port1);
                FarEndViewItems.UasViewItem      			= applicationUIFactory.CreateTextViewItem(m_lblCounterFarEnd4Port1);
            }
        #endregion

        #region Private Members

            /// <summary>
            /// Holds default(EpmsStandard) until the Standard setter runs.
            /// OnWrapControlsInViewItems reads this field, not the controls, to decide which rows
            /// to bind.
            /// </summary>
            private EpmsStandard              m_standard;
         
        #endregion

        #region Public Properties

            /// <summary>
            /// Assigned only inside this class: set when OnWrapControlsInViewItems runs, and null
            /// before the first wrap and after OnUnwrapControlsFromViewItems.
            /// </summary>
            public IEpmsViewItemGroup NearEndViewItems { get; private set; }
            /// <summary>
            /// Follows the same lifetime as NearEndViewItems. For M2100Oosm the group exists but
            /// has no item properties assigned.
            /// </summary>
            public IEpmsViewItemGroup FarEndViewItems { get; private set; }

        #endregion
    }
}
