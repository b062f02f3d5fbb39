/*
 * Displays Ethernet frame statistics in two tables. The first gives TX and RX counts by frame type
 * (multicast, broadcast, unicast, non-unicast and total). The second gives RX counts by frame
 * size, with each size range's share of the total as a percentage. OnInitializeView fetches two
 * page models and the globalization service, requests both models, runs the base setup and then
 * fills every value label. Change events from the two models repaint the labels, although every
 * counter shown is read from the MAC page model. Dispose releases both models.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Mac.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.TrafficAnalyzer.Presentation;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Protocol.A300.Ethernet.Features.TrafficAnalyzer
{
    /// <summary>
    /// Implements the class object for A300 Ethernet TrafficGenResultStatistics.
    /// </summary>
    [ToolboxItem(false)]
    public class TrafficGenResultStatistics : ProtocolPage
    {
        /// <summary>
        /// Supplies the TX-count, total and frame-type header strings, and its change event
        /// refreshes the frame-type rows; none of its counters are displayed.
        /// </summary>
        private TrafficGenFrameCountPageModel m_trafficFrameCountPageModel;
        /// <summary>
        /// Source of every displayed counter, its DisplayState and most row labels; its change
        /// event refreshes the whole page.
        /// </summary>
        private MacPageModel m_macPageModel;
        /// <summary>
        /// Used only by LoadStrings to look up the frame-size header text.
        /// </summary>
        private IGlobalizationServices m_globalization;
        private IContainer components;
        private A200CompUILabel m_lblFrameSize1024to1518;
        private A200CompUILabel m_lblFrameSize128to255;
        private A200CompUILabel m_lblFrameSize256to511;
        private A200CompUILabel m_lblFrameSize512to1023;
        private A200CompUILabel m_lblFrameSize64;
        private A200CompUILabel m_lblFrameSize65to127;
        private A200CompUILabel m_lblFrameSizeGreater1518;
        private A200CompUILabel m_lblFrameSizeLess64;
        private A200CompUILabel m_lblFrameRxCount;
        private A200CompUILabel m_lblFrameSizeTotal;
        private A200CompUIStatsLabel m_tb1024to1518Count;
        private A200CompUIStatsLabel m_tb128to255Count;
        private A200CompUIStatsLabel m_tb256to511Count;
        private A200CompUIStatsLabel m_tb512to1023Count;
        private A200CompUIStatsLabel m_tbEquals64Count;
        private A200CompUIStatsLabel m_tb65to127Count;
        private A200CompUIStatsLabel m_tbGT1518Count;
        private A200CompUIStatsLabel m_tbLT64Count;
        private A200CompUIStatsLabel m_tbTotalFrameSizeCount;
        private A200CompUILabel m_lblPercent;
        private A200CompUIStatsLabel m_tbLT64Perc;
        private A200CompUIStatsLabel m_tbGT1518Perc;
        private A200CompUIStatsLabel m_tb65to127Perc;
        private A200CompUIStatsLabel m_tbEquals64Perc;
        private A200CompUIStatsLabel m_tb512to1023Perc;
        private A200CompUIStatsLabel m_tb256to511Perc;
        private A200CompUIStatsLabel m_tb128to255Perc;
        private A200CompUIStatsLabel m_tb1024to1518Perc;
        private A200CompUIStatsLabel m_cbFrameSizeTotal;
        private A200CompUILabel m_lblRxCount;
        private A200CompUILabel m_labelTxCount;
        private A200CompUIStatsLabel m_tbBroadcastTXCount;
        private A200CompUILabel m_lblTotal;
        private A200CompUIStatsLabel m_tbMulticastTXCount;
        private A200CompUILabel m_lblMulticast;
        private A200CompUILabel m_lblNonUnicast;
        private A200CompUIStatsLabel m_tbTotalTXCount;
        private A200CompUILabel m_lblBroadcast;
        private A200CompUIStatsLabel m_tbUnicastTXCount;
        private A200CompUILabel m_lblUnicast;
        private A200CompUIStatsLabel m_tbBroadcastRXCount;
        private A200CompUIStatsLabel m_tbUnicastRXCount;
        private A200CompUIStatsLabel m_tbMulticastRXCount;
        private A200CompUIStatsLabel m_tbTotalRXCount;
        private A200CompUIStatsLabel m_tbNonUnicastRXCount;
        private A200CompUILabel m_lblFrameSizeRxCount;
        private A200CompUILabel m_lblFrameTypeRXCount;
        private A200CompUIStatsLabel m_tbNonUnicastTXCount;

        /// <summary>
        /// Only builds the controls; the model and service fields stay null until OnInitializeView
        /// assigns them, so no method that reads them may run before that.
        /// </summary>
        public TrafficGenResultStatistics()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers every value-bearing stats label (17 frame-size count and percent labels, 10
        /// frame-type TX/RX labels) before handing over to the base, while the static caption
        /// labels are left unregistered.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_tbLT64Perc);
            RegisterControl(m_tbLT64Count);
            RegisterControl(m_tb1024to1518Count);
            RegisterControl(m_tb1024to1518Perc);
            RegisterControl(m_tb128to255Count);
            RegisterControl(m_tb128to255Perc);
            RegisterControl(m_tb256to511Count);
            RegisterControl(m_tb256to511Perc);
            RegisterControl(m_tb512to1023Count);
            RegisterControl(m_tb512to1023Perc);
            RegisterControl(m_tb65to127Count);
            RegisterControl(m_tb65to127Perc);
            RegisterControl(m_tbEquals64Count);
            RegisterControl(m_tbEquals64Perc);
            RegisterControl(m_tbGT1518Count);
            RegisterControl(m_tbGT1518Perc);
            RegisterControl(m_tbTotalFrameSizeCount);
            RegisterControl(m_tbBroadcastRXCount);
            RegisterControl(m_tbBroadcastTXCount);
            RegisterControl(m_tbMulticastRXCount);
            RegisterControl(m_tbMulticastTXCount);
            RegisterControl(m_tbNonUnicastRXCount);
            RegisterControl(m_tbNonUnicastTXCount);
            RegisterControl(m_tbTotalRXCount);
            RegisterControl(m_tbTotalTXCount);
            RegisterControl(m_tbUnicastRXCount);
            RegisterControl(m_tbUnicastTXCount);
            base.RegisterControlsForAutomation();
        }

        protected override void RegisterForEvents()
        {
            // Invalidate marks the page for repaint and Update paints it at once, so the current
            // state is drawn before any model change event can arrive.
            Invalidate();
            Update();
            // Each model has its own handler. A traffic-model change refreshes the frame-type
            // rows, and a MAC-model change refreshes the totals, frame-size and frame-type rows.
            this.m_trafficFrameCountPageModel.ModelChanged += new EventHandler(m_trafficGenResultPageModel_ModelChanged);
            // Both subscriptions dereference the model fields, so this must run after
            // OnInitializeView has assigned them.
            m_macPageModel.ModelChanged += new EventHandler(m_macPageModel_ModelChanged);
        }

        protected override void UnregisterForEvents()
        {
            // Each removal builds a new delegate to the same method, which matches the handler
            // added in RegisterForEvents.
            this.m_trafficFrameCountPageModel.ModelChanged -= new EventHandler(m_trafficGenResultPageModel_ModelChanged);
            // Unsubscribing stops model events from calling back into a page that is going away; a
            // second call without a matching subscription has no effect.
            m_macPageModel.ModelChanged -= new EventHandler(m_macPageModel_ModelChanged);
        }

        private void m_trafficGenResultPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Only the frame-type rows are refreshed here; the totals and the frame-size rows wait
            // for the MAC model's own change event.
            UpdateTrafficGenControls();
        }

        private void m_macPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Refreshes the totals and the frame-size histogram first, then the frame-type rows,
            // so every MAC-backed label on the page is rewritten.
            UpdateMacControls();
            UpdateTrafficGenControls();
        }

        /// <summary>
        /// Groups the two MAC-only refreshes: the TX/RX totals, then the frame-size counts and
        /// percentages.
        /// </summary>
        private void UpdateMacControls()
        {
            SetMacControls();
            SetMacStaticRxPageModelControls();
        }

        private void SetMacControls()
        {
            // Each stats label takes its counter's DisplayState together with its Value, so the
            // label shows the model's state for that counter as well as its text.
            m_tbTotalRXCount.DisplayState = m_macPageModel.TotalRxCount.DisplayState;
            m_tbTotalRXCount.Text = m_macPageModel.TotalRxCount.Value;

            m_tbTotalTXCount.DisplayState = m_macPageModel.TotalTxCount.DisplayState;
            m_tbTotalTXCount.Text = m_macPageModel.TotalTxCount.Value;
        }

        /// <summary>
        /// Single entry point for the frame-type refresh, shared by both change handlers and by
        /// UpdateTextControls.
        /// </summary>
        private void UpdateTrafficGenControls()
        {
            SetTrafficGenControls();
        }

        private void SetTrafficGenControls()
        {
            // Every value shown here comes from the MAC page model, although this runs from the
            // traffic frame-count model's change event. The MAC model's own change event refreshes
            // the totals, the frame-size rows and these rows.
            m_tbBroadcastRXCount.DisplayState = m_macPageModel.BroadcastRxCount.DisplayState;
            m_tbBroadcastRXCount.Text = m_macPageModel.BroadcastRxCount.Value;

            m_tbBroadcastTXCount.DisplayState = m_macPageModel.BroadcastTxCount.DisplayState;
            m_tbBroadcastTXCount.Text = m_macPageModel.BroadcastTxCount.Value;

            m_tbMulticastRXCount.DisplayState = m_macPageModel.MulticastRxCount.DisplayState;
            m_tbMulticastRXCount.Text = m_macPageModel.MulticastRxCount.Value;

            m_tbMulticastTXCount.DisplayState = m_macPageModel.MulticastTxCount.DisplayState;
            m_tbMulticastTXCount.Text = m_macPageModel.MulticastTxCount.Value;

            m_tbUnicastRXCount.DisplayState = m_macPageModel.UnicastRxCount.DisplayState;
            m_tbUnicastRXCount.Text = m_macPageModel.UnicastRxCount.Value;

            m_tbUnicastTXCount.DisplayState = m_macPageModel.UnicastTxCount.DisplayState;
            m_tbUnicastTXCount.Text = m_macPageModel.UnicastTxCount.Value;

            // The non-unicast rows read the model's NUnicast counters.
            m_tbNonUnicastRXCount.DisplayState = m_macPageModel.NUnicastRxCount.DisplayState;
            m_tbNonUnicastRXCount.Text = m_macPageModel.NUnicastRxCount.Value;

            m_tbNonUnicastTXCount.DisplayState = m_macPageModel.NUnicastTxCount.DisplayState;
            m_tbNonUnicastTXCount.Text = m_macPageModel.NUnicastTxCount.Value;


        }

        /// <summary>
        /// Fills the frame-size table. Every percentage divides by the model's total-frames
        /// counter, not by the sum of the eight ranges. Example: a total of "2000" and a 64-octet
        /// count of "500" give 500 / 2000 * 100 = 25 in the 64 row.
        /// </summary>
        private void SetMacStaticRxPageModelControls()
        {
            double TotalCount = Convert.ToDouble(m_macPageModel.MacCounterFramesTotalOctets.Count);
            // Each count is read once into a local, so a row's count text and its percentage come
            // from the same value.
            string LT64Count = m_macPageModel.MacCounterFramesLess64Octets.Count;
            string Equals64Count = m_macPageModel.MacCounterFrames64Octets.Count;
            string G64inc127Count = m_macPageModel.MacCounterFrames65to127Octets.Count;
            string G128inc255 = m_macPageModel.MacCounterFrames128to255Octets.Count;
            string G256inc511 = m_macPageModel.MacCounterFrames256to511Octets.Count;
            string G512inc1023 = m_macPageModel.MacCounterFrames512to1023Octets.Count;
            string G1024inc1518 = m_macPageModel.MacCounterFrames1024to1518Octets.Count;
            // The model's 1519-to-max counter feeds the "> 1518" row.
            string GT1518Count = m_macPageModel.MacCounterFrames1519toMaxOctets.Count;

            m_tbTotalFrameSizeCount.DisplayState = m_macPageModel.MacCounterFramesTotalOctets.DisplayState;
            // The total row shows only the raw count; it has no percentage label.
            m_tbTotalFrameSizeCount.Text = m_macPageModel.MacCounterFramesTotalOctets.Count;
            m_tbLT64Count.DisplayState = m_macPageModel.MacCounterFramesLess64Octets.DisplayState;
            m_tbLT64Count.Text = LT64Count;
            m_tbLT64Perc.DisplayState = m_macPageModel.MacCounterFramesLess64Octets.DisplayState;
            // The percentage label takes the same DisplayState as its count, and its text is
            // cleared when setFrameSize finds no positive total.
            setFrameSize(Convert.ToDouble(LT64Count), TotalCount, m_tbLT64Perc);
            
            // The remaining seven ranges repeat one pattern: copy the DisplayState to both the
            // count and the percent label, show the count text, then compute the percentage.
            m_tbEquals64Count.DisplayState = m_macPageModel.MacCounterFrames64Octets.DisplayState;
            m_tbEquals64Count.Text = Equals64Count;
            m_tbEquals64Perc.DisplayState = m_macPageModel.MacCounterFrames64Octets.DisplayState;
            setFrameSize(Convert.ToDouble(Equals64Count), TotalCount, m_tbEquals64Perc);

            m_tb65to127Count.DisplayState = m_macPageModel.MacCounterFrames65to127Octets.DisplayState;
            m_tb65to127Count.Text = G64inc127Count;
            m_tb65to127Perc.DisplayState = m_macPageModel.MacCounterFrames65to127Octets.DisplayState;
            setFrameSize(Convert.ToDouble(G64inc127Count), TotalCount, m_tb65to127Perc);

            m_tb128to255Count.DisplayState = m_macPageModel.MacCounterFrames128to255Octets.DisplayState;
            m_tb128to255Count.Text = G128inc255;
            m_tb128to255Perc.DisplayState = m_macPageModel.MacCounterFrames128to255Octets.DisplayState;
            setFrameSize(Convert.ToDouble(G128inc255), TotalCount, m_tb128to255Perc);

            m_tb256to511Count.DisplayState = m_macPageModel.MacCounterFrames256to511Octets.DisplayState;
            m_tb256to511Count.Text = G256inc511;
            m_tb256to511Perc.DisplayState = m_macPageModel.MacCounterFrames256to511Octets.DisplayState;
            setFrameSize(Convert.ToDouble(G256inc511), TotalCount, m_tb256to511Perc);

            m_tb512to1023Count.DisplayState = m_macPageModel.MacCounterFrames512to1023Octets.DisplayState;
            m_tb512to1023Count.Text = G512inc1023;
            m_tb512to1023Perc.DisplayState = m_macPageModel.MacCounterFrames512to1023Octets.DisplayState;
            setFrameSize(Convert.ToDouble(G512inc1023), TotalCount, m_tb512to1023Perc);

            m_tb1024to1518Count.DisplayState = m_macPageModel.MacCounterFrames1024to1518Octets.DisplayState;
            m_tb1024to1518Count.Text = G1024inc1518;
            m_tb1024to1518Perc.DisplayState = m_macPageModel.MacCounterFrames1024to1518Octets.DisplayState;
            setFrameSize(Convert.ToDouble(G1024inc1518), TotalCount, m_tb1024to1518Perc);

            m_tbGT1518Count.DisplayState = m_macPageModel.MacCounterFrames1519toMaxOctets.DisplayState;
            m_tbGT1518Count.Text = GT1518Count;
            m_tbGT1518Perc.DisplayState = m_macPageModel.MacCounterFrames1519toMaxOctets.DisplayState;
            // The last range; with a positive total, the eight percentages add up to 100 only if
            // the eight range counts add up to the total counter.
            setFrameSize(Convert.ToDouble(GT1518Count), TotalCount, m_tbGT1518Perc);
        }

        /// <summary>
        /// Sets caption text from the models' string loaders and counter labels, overwriting the
        /// designer's default text; it needs both models and the globalization service to be
        /// assigned.
        /// </summary>
        protected override void LoadStrings()
        {
            m_lblFrameRxCount.Text = m_macPageModel.StringLoader.RXCount;
            m_lblPercent.Text = m_macPageModel.StringLoader.Percent;
            m_lblFrameSizeLess64.Text = m_macPageModel.MacCounterFramesLess64Octets.Label;
            m_lblFrameSize1024to1518.Text = m_macPageModel.MacCounterFrames1024to1518Octets.Label;
            m_lblFrameSize128to255.Text = m_macPageModel.MacCounterFrames128to255Octets.Label;
            m_lblFrameSize256to511.Text = m_macPageModel.MacCounterFrames256to511Octets.Label;
            m_lblFrameSize512to1023.Text = m_macPageModel.MacCounterFrames512to1023Octets.Label;
            m_lblFrameSize65to127.Text = m_macPageModel.MacCounterFrames65to127Octets.Label;
            m_lblFrameSize64.Text = m_macPageModel.MacCounterFrames64Octets.Label;
            m_lblFrameSizeGreater1518.Text = m_macPageModel.MacCounterFrames1519toMaxOctets.Label;
            m_lblFrameSizeTotal.Text = m_macPageModel.MacCounterFramesTotalOctets.Label;
            //TX and RX Frequency Count Display
            m_lblRxCount.Text = m_macPageModel.StringLoader.RXCount;
            // The TX header and the Total caption come from the traffic model's string loader,
            // while the RX header comes from the MAC model's.
            m_labelTxCount.Text = m_trafficFrameCountPageModel.StringLoader.TXCount;
            // Each frame-type row caption uses the TX counter's Label, and the same caption serves
            // both the TX and the RX column of that row.
            m_lblNonUnicast.Text = m_macPageModel.NUnicastTxCount.Label;
            m_lblMulticast.Text = m_macPageModel.MulticastTxCount.Label;
            m_lblTotal.Text = m_trafficFrameCountPageModel.StringLoader.Total;
            m_lblUnicast.Text = m_macPageModel.UnicastTxCount.Label;
            m_lblBroadcast.Text = m_macPageModel.BroadcastTxCount.Label;
            // The frame-size header is looked up by key through the globalization service rather
            // than from either page model.
            m_lblFrameSizeRxCount.Text = m_globalization.GetString(LanguageTrafficAnalyzer.ID, "TrafficAnalyzer.FrameSize");
            m_lblFrameTypeRXCount.Text = m_trafficFrameCountPageModel.StringLoader.FrameType;

        }

        /// <summary>
        /// Writes a percentage only when totalCount is positive. With a zero or negative total the
        /// label is cleared, so no division by zero is attempted. Example:
        /// currentCount 250 and totalCount 1000 give 25 before formatting with two as the
        /// DoubleFormatter argument.
        /// </summary>
        private void setFrameSize(double currentCount, double totalCount, A200CompUIStatsLabel tbFramePerc)
        {
            // The guard clears the label both for a zero total, including one converted from a
            // null string, and for a negative total.
            if (totalCount > 0)
            {
                DoubleFormatter formatter = new DoubleFormatter(2);
                // The ratio is scaled to a percentage before formatting, so a count of 1 with a
                // total of 3 yields about 33.33 before formatting.
                tbFramePerc.Text = formatter.GetString((currentCount / totalCount) * 100);
                formatter = null;
            }
            else
            {
                tbFramePerc.Text = string.Empty;
            }
        }

        /// <summary>
        /// Asks each model to fetch its data, the traffic model first; the page only reads what the
        /// models expose and does not wait for the fetch here.
        /// </summary>
        private void RequestPageModels()
        {
            m_trafficFrameCountPageModel.Request();
            m_macPageModel.Request();
        }

        /// <summary>
        /// The two refreshes write separate sets of labels, so their order does not change what is
        /// shown.
        /// </summary>
        private void UpdateTextControls()
        {
            UpdateTrafficGenControls();
            UpdateMacControls();
        }

        /// <summary>
        /// Order matters: the three fields must be assigned before the models are requested, and
        /// before any override that reads them runs. The labels are filled after the base setup.
        /// </summary>
        protected override void OnInitializeView()
        {
            // Both models are looked up by their type and the index 1 through PageModelProvider,
            // then cast to their concrete types.
            m_trafficFrameCountPageModel = (TrafficGenFrameCountPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(TrafficGenFrameCountPageModel), 1));
            m_macPageModel = (MacPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(MacPageModel), 1));
            m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();

            RequestPageModels();
            base.OnInitializeView();
            // Fills the labels once from whatever data the models hold at this point; later
            // updates arrive through the change handlers.
            UpdateTextControls();
        }

        /// <summary>
        /// This method is the best place to dispose of/release any managed or unmanaged resources BEFORE this instance is destroyed.
        /// </summary>
        /// <param name="disposing">
        /// Either <code>true</code>, indicating that the consumer has requested the destruction of this instance (disposing of "managed" resources), 
        /// or <code>false</code>, indicating that this instance is being destructed non-deterministically (e.g., as a part of garbage collection where any
        /// "managed" resources are likely to have been already disposed of).
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, never from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Setting m_macPageModel to null after releasing both models makes a repeated
            // Dispose(true) skip the release, so each model is released at most once by this page.
            if (disposing && (m_macPageModel != null))
            {
                m_trafficFrameCountPageModel.Release();
                m_macPageModel.Release();
                m_macPageModel = null;
            }

            // The base class runs its own cleanup last, after the models have been released.
            base.Dispose(disposing);
        }

        #region component-designer-generated code

        /// <exclude />
        private void InitializeComponent()
        {
            m_cbFrameSizeTotal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_lblFrameSize1024to1518 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblFrameSize128to255 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblFrameSize256to511 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblFrameSize512to1023 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblFrameSize64 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblFrameSize65to127 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblFrameSizeGreater1518 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblFrameSizeLess64 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblFrameRxCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblFrameSizeTotal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_tb1024to1518Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tb128to255Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tb256to511Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tb512to1023Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tbEquals64Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tb65to127Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tbGT1518Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tbLT64Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tbTotalFrameSizeCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_lblPercent = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_tbLT64Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tbGT1518Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tb65to127Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tbEquals64Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tb512to1023Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tb256to511Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tb128to255Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tb1024to1518Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_lblRxCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_labelTxCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_tbBroadcastTXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_lblBroadcast = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblTotal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_tbMulticastTXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_lblMulticast = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblNonUnicast = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_tbNonUnicastTXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tbTotalTXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tbUnicastTXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_lblUnicast = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_tbBroadcastRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tbUnicastRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tbMulticastRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tbTotalRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_tbNonUnicastRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIStatsLabel();
            m_lblFrameSizeRxCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblFrameTypeRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            SuspendLayout();
            // 
            // m_cbFrameSizeTotal
            // 
            m_cbFrameSizeTotal.AvsRegistrationName = null;
            m_cbFrameSizeTotal.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_cbFrameSizeTotal.ControlIDString = "m_txtFrameSizeTotal";
            m_cbFrameSizeTotal.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_cbFrameSizeTotal.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_cbFrameSizeTotal.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_cbFrameSizeTotal.Location = new System.Drawing.Point(385, 334);
            m_cbFrameSizeTotal.Name = "a200CompUIReadOnlyTextBox18";
            m_cbFrameSizeTotal.Size = new System.Drawing.Size(197, 22);
            m_cbFrameSizeTotal.TabIndex = 84;
            // 
            // m_lblFrameSize1024to1518
            // 
            m_lblFrameSize1024to1518.AvsRegistrationName = null;
            m_lblFrameSize1024to1518.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_lblFrameSize1024to1518.ControlIDString = "m_lblFrameSize1024to1518";
            m_lblFrameSize1024to1518.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblFrameSize1024to1518.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblFrameSize1024to1518.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblFrameSize1024to1518.Location = new System.Drawing.Point(6, 290);
            m_lblFrameSize1024to1518.Name = "m_lblFrameSize1024to1518";
            m_lblFrameSize1024to1518.Size = new System.Drawing.Size(180, 22);
            m_lblFrameSize1024to1518.TabIndex = 55;
            m_lblFrameSize1024to1518.Text = "1024-1518";
            // 
            // m_lblFrameSize128to255
            // 
            m_lblFrameSize128to255.AvsRegistrationName = null;
            m_lblFrameSize128to255.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblFrameSize128to255.ControlIDString = "m_lblFrameSize128to255";
            m_lblFrameSize128to255.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblFrameSize128to255.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblFrameSize128to255.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblFrameSize128to255.Location = new System.Drawing.Point(6, 225);
            m_lblFrameSize128to255.Name = "m_lblFrameSize128to255";
            m_lblFrameSize128to255.Size = new System.Drawing.Size(180, 22);
            m_lblFrameSize128to255.TabIndex = 56;
            m_lblFrameSize128to255.Text = "128-255";
            // 
            // m_lblFrameSize256to511
            // 
            m_lblFrameSize256to511.AvsRegistrationName = null;
            m_lblFrameSize256to511.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_lblFrameSize256to511.ControlIDString = "m_lblFrameSize256to511";
            m_lblFrameSize256to511.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblFrameSize256to511.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblFrameSize256to511.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblFrameSize256to511.Location = new System.Drawing.Point(6, 247);
            m_lblFrameSize256to511.Name = "m_lblFrameSize256to511";
            m_lblFrameSize256to511.Size = new System.Drawing.Size(180, 22);
            m_lblFrameSize256to511.TabIndex = 57;
            m_lblFrameSize256to511.Text = "256-511";
            // 
            // m_lblFrameSize512to1023
            // 
            m_lblFrameSize512to1023.AvsRegistrationName = null;
            m_lblFrameSize512to1023.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblFrameSize512to1023.ControlIDString = "m_lblFrameSize512to1023";
            m_lblFrameSize512to1023.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblFrameSize512to1023.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblFrameSize512to1023.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblFrameSize512to1023.Location = new System.Drawing.Point(6, 269);
            m_lblFrameSize512to1023.Name = "m_lblFrameSize512to1023";
            m_lblFrameSize512to1023.Size = new System.Drawing.Size(180, 22);
            m_lblFrameSize512to1023.TabIndex = 58;
            m_lblFrameSize512to1023.Text = "512-1023";
            // 
            // m_lblFrameSize64
            // 
            m_lblFrameSize64.AvsRegistrationName = null;
            m_lblFrameSize64.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblFrameSize64.ControlIDString = "m_lblFrameSize64";
            m_lblFrameSize64.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblFrameSize64.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblFrameSize64.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblFrameSize64.Location = new System.Drawing.Point(6, 181);
            m_lblFrameSize64.Name = "m_lblFrameSize64";
            m_lblFrameSize64.Size = new System.Drawing.Size(180, 22);
            m_lblFrameSize64.TabIndex = 59;
            m_lblFrameSize64.Text = "64";
            // 
            // m_lblFrameSize65to127
            // 
            m_lblFrameSize65to127.AvsRegistrationName = null;
            m_lblFrameSize65to127.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_lblFrameSize65to127.ControlIDString = "m_lblFrameSize65to127";
            m_lblFrameSize65to127.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblFrameSize65to127.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblFrameSize65to127.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblFrameSize65to127.Location = new System.Drawing.Point(6, 203);
            m_lblFrameSize65to127.Name = "m_lblFrameSize65to127";
            m_lblFrameSize65to127.Size = new System.Drawing.Size(180, 22);
            m_lblFrameSize65to127.TabIndex = 60;
            m_lblFrameSize65to127.Text = "65-127";
            // 
            // m_lblFrameSizeGreater1518
            // 
            m_lblFrameSizeGreater1518.AvsRegistrationName = null;
            m_lblFrameSizeGreater1518.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblFrameSizeGreater1518.ControlIDString = "m_lblFrameSizeGreater1518";
            m_lblFrameSizeGreater1518.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblFrameSizeGreater1518.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblFrameSizeGreater1518.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblFrameSizeGreater1518.Location = new System.Drawing.Point(6, 312);
            m_lblFrameSizeGreater1518.Name = "m_lblFrameSizeGreater1518";
            m_lblFrameSizeGreater1518.Size = new System.Drawing.Size(180, 22);
            m_lblFrameSizeGreater1518.TabIndex = 61;
            m_lblFrameSizeGreater1518.Text = "> 1518";
            // 
            // m_lblFrameSizeLess64
            // 
            m_lblFrameSizeLess64.AvsRegistrationName = null;
            m_lblFrameSizeLess64.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_lblFrameSizeLess64.ControlIDString = "m_lblFrameSizeLess64";
            m_lblFrameSizeLess64.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblFrameSizeLess64.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblFrameSizeLess64.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblFrameSizeLess64.Location = new System.Drawing.Point(6, 159);
            m_lblFrameSizeLess64.Name = "m_lblFrameSizeLess64";
            m_lblFrameSizeLess64.Size = new System.Drawing.Size(180, 22);
            m_lblFrameSizeLess64.TabIndex = 62;
            m_lblFrameSizeLess64.Text = "<64";
            // 
            // m_lblFrameRxCount
            // 
            m_lblFrameRxCount.AvsRegistrationName = null;
            m_lblFrameRxCount.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            m_lblFrameRxCount.ControlIDString = "m_lblFrameSizeRxCount";
            m_lblFrameRxCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblFrameRxCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblFrameRxCount.ForeColor = System.Drawing.Color.White;
            m_lblFrameRxCount.Location = new System.Drawing.Point(187, 138);
            m_lblFrameRxCount.Name = "m_lblFrameRxCount";
            m_lblFrameRxCount.Size = new System.Drawing.Size(197, 20);
            m_lblFrameRxCount.TabIndex = 63;
            m_lblFrameRxCount.Text = "RX Count";
            m_lblFrameRxCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblFrameSizeTotal
            // 
            m_lblFrameSizeTotal.AvsRegistrationName = null;
            m_lblFrameSizeTotal.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_lblFrameSizeTotal.ControlIDString = "m_lblFrameSizeTotal";
            m_lblFrameSizeTotal.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblFrameSizeTotal.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblFrameSizeTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblFrameSizeTotal.Location = new System.Drawing.Point(6, 334);
            m_lblFrameSizeTotal.Name = "m_lblFrameSizeTotal";
            m_lblFrameSizeTotal.Size = new System.Drawing.Size(180, 22);
            m_lblFrameSizeTotal.TabIndex = 64;
            m_lblFrameSizeTotal.Text = "Total";
            // 
            // m_tb1024to1518Count
            // 
            m_tb1024to1518Count.AvsRegistrationName = null;
            m_tb1024to1518Count.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tb1024to1518Count.ControlIDString = "1024to1518Count";
            m_tb1024to1518Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tb1024to1518Count.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tb1024to1518Count.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tb1024to1518Count.Location = new System.Drawing.Point(187, 290);
            m_tb1024to1518Count.Name = "m_tb1024to1518Count";
            m_tb1024to1518Count.Size = new System.Drawing.Size(197, 22);
            m_tb1024to1518Count.TabIndex = 66;
            m_tb1024to1518Count.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tb128to255Count
            // 
            m_tb128to255Count.AvsRegistrationName = null;
            m_tb128to255Count.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_tb128to255Count.ControlIDString = "128to255Count";
            m_tb128to255Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tb128to255Count.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tb128to255Count.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tb128to255Count.Location = new System.Drawing.Point(187, 225);
            m_tb128to255Count.Name = "m_tb128to255Count";
            m_tb128to255Count.Size = new System.Drawing.Size(197, 22);
            m_tb128to255Count.TabIndex = 67;
            m_tb128to255Count.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tb256to511Count
            // 
            m_tb256to511Count.AvsRegistrationName = null;
            m_tb256to511Count.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tb256to511Count.ControlIDString = "256to511Count";
            m_tb256to511Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tb256to511Count.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tb256to511Count.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tb256to511Count.Location = new System.Drawing.Point(187, 247);
            m_tb256to511Count.Name = "m_tb256to511Count";
            m_tb256to511Count.Size = new System.Drawing.Size(197, 22);
            m_tb256to511Count.TabIndex = 68;
            m_tb256to511Count.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tb512to1023Count
            // 
            m_tb512to1023Count.AvsRegistrationName = null;
            m_tb512to1023Count.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_tb512to1023Count.ControlIDString = "512to1023Count";
            m_tb512to1023Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tb512to1023Count.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tb512to1023Count.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tb512to1023Count.Location = new System.Drawing.Point(187, 269);
            m_tb512to1023Count.Name = "m_tb512to1023Count";
            m_tb512to1023Count.Size = new System.Drawing.Size(197, 22);
            m_tb512to1023Count.TabIndex = 69;
            m_tb512to1023Count.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbEquals64Count
            // 
            m_tbEquals64Count.AvsRegistrationName = null;
            m_tbEquals64Count.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_tbEquals64Count.ControlIDString = "Equals64Count";
            m_tbEquals64Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbEquals64Count.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbEquals64Count.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbEquals64Count.Location = new System.Drawing.Point(187, 181);
            m_tbEquals64Count.Name = "m_tbEquals64Count";
            m_tbEquals64Count.Size = new System.Drawing.Size(197, 22);
            m_tbEquals64Count.TabIndex = 70;
            m_tbEquals64Count.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tb65to127Count
            // 
            m_tb65to127Count.AvsRegistrationName = null;
            m_tb65to127Count.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tb65to127Count.ControlIDString = "65to127Count";
            m_tb65to127Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tb65to127Count.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tb65to127Count.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tb65to127Count.Location = new System.Drawing.Point(187, 203);
            m_tb65to127Count.Name = "m_tb65to127Count";
            m_tb65to127Count.Size = new System.Drawing.Size(197, 22);
            m_tb65to127Count.TabIndex = 71;
            m_tb65to127Count.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbGT1518Count
            // 
            m_tbGT1518Count.AvsRegistrationName = null;
            m_tbGT1518Count.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_tbGT1518Count.ControlIDString = "GT1518Count";
            m_tbGT1518Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbGT1518Count.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbGT1518Count.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbGT1518Count.Location = new System.Drawing.Point(187, 312);
            m_tbGT1518Count.Name = "m_tbGT1518Count";
            m_tbGT1518Count.Size = new System.Drawing.Size(197, 22);
            m_tbGT1518Count.TabIndex = 72;
            m_tbGT1518Count.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbLT64Count
            // 
            m_tbLT64Count.AvsRegistrationName = null;
            m_tbLT64Count.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tbLT64Count.ControlIDString = "LT64Count";
            m_tbLT64Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbLT64Count.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbLT64Count.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbLT64Count.Location = new System.Drawing.Point(187, 159);
            m_tbLT64Count.Name = "m_tbLT64Count";
            m_tbLT64Count.Size = new System.Drawing.Size(197, 22);
            m_tbLT64Count.TabIndex = 73;
            m_tbLT64Count.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbTotalFrameSizeCount
            // 
            m_tbTotalFrameSizeCount.AvsRegistrationName = null;
            m_tbTotalFrameSizeCount.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tbTotalFrameSizeCount.ControlIDString = "TotalFrameSizeCount";
            m_tbTotalFrameSizeCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbTotalFrameSizeCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbTotalFrameSizeCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbTotalFrameSizeCount.Location = new System.Drawing.Point(187, 334);
            m_tbTotalFrameSizeCount.Name = "m_tbTotalFrameSizeCount";
            m_tbTotalFrameSizeCount.Size = new System.Drawing.Size(197, 22);
            m_tbTotalFrameSizeCount.TabIndex = 74;
            m_tbTotalFrameSizeCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblPercent
            // 
            m_lblPercent.AvsRegistrationName = null;
            m_lblPercent.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            m_lblPercent.ControlIDString = "Percent";
            m_lblPercent.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblPercent.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblPercent.ForeColor = System.Drawing.Color.White;
            m_lblPercent.Location = new System.Drawing.Point(385, 138);
            m_lblPercent.Name = "m_lblPercent";
            m_lblPercent.Size = new System.Drawing.Size(197, 20);
            m_lblPercent.TabIndex = 75;
            m_lblPercent.Text = "(%)";
            m_lblPercent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbLT64Perc
            // 
            m_tbLT64Perc.AvsRegistrationName = null;
            m_tbLT64Perc.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tbLT64Perc.ControlIDString = "LT64Perc";
            m_tbLT64Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbLT64Perc.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbLT64Perc.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbLT64Perc.Location = new System.Drawing.Point(385, 159);
            m_tbLT64Perc.Name = "m_tbLT64Perc";
            m_tbLT64Perc.Size = new System.Drawing.Size(197, 22);
            m_tbLT64Perc.TabIndex = 76;
            m_tbLT64Perc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbGT1518Perc
            // 
            m_tbGT1518Perc.AvsRegistrationName = null;
            m_tbGT1518Perc.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_tbGT1518Perc.ControlIDString = "GT1518Perc";
            m_tbGT1518Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbGT1518Perc.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbGT1518Perc.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbGT1518Perc.Location = new System.Drawing.Point(385, 312);
            m_tbGT1518Perc.Name = "m_tbGT1518Perc";
            m_tbGT1518Perc.Size = new System.Drawing.Size(197, 22);
            m_tbGT1518Perc.TabIndex = 77;
            m_tbGT1518Perc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tb65to127Perc
            // 
            m_tb65to127Perc.AvsRegistrationName = null;
            m_tb65to127Perc.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tb65to127Perc.ControlIDString = "65to127Perc";
            m_tb65to127Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tb65to127Perc.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tb65to127Perc.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tb65to127Perc.Location = new System.Drawing.Point(385, 203);
            m_tb65to127Perc.Name = "m_tb65to127Perc";
            m_tb65to127Perc.Size = new System.Drawing.Size(197, 22);
            m_tb65to127Perc.TabIndex = 78;
            m_tb65to127Perc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbEquals64Perc
            // 
            m_tbEquals64Perc.AvsRegistrationName = null;
            m_tbEquals64Perc.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_tbEquals64Perc.ControlIDString = "Equals64Perc";
            m_tbEquals64Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbEquals64Perc.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbEquals64Perc.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbEquals64Perc.Location = new System.Drawing.Point(385, 181);
            m_tbEquals64Perc.Name = "m_tbEquals64Perc";
            m_tbEquals64Perc.Size = new System.Drawing.Size(197, 22);
            m_tbEquals64Perc.TabIndex = 79;
            m_tbEquals64Perc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tb512to1023Perc
            // 
            m_tb512to1023Perc.AvsRegistrationName = null;
            m_tb512to1023Perc.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_tb512to1023Perc.ControlIDString = "512to1023Perc";
            m_tb512to1023Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tb512to1023Perc.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tb512to1023Perc.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tb512to1023Perc.Location = new System.Drawing.Point(385, 269);
            m_tb512to1023Perc.Name = "m_tb512to1023Perc";
            m_tb512to1023Perc.Size = new System.Drawing.Size(197, 22);
            m_tb512to1023Perc.TabIndex = 80;
            m_tb512to1023Perc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tb256to511Perc
            // 
            m_tb256to511Perc.AvsRegistrationName = null;
            m_tb256to511Perc.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tb256to511Perc.ControlIDString = "256to511Perc";
            m_tb256to511Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tb256to511Perc.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tb256to511Perc.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tb256to511Perc.Location = new System.Drawing.Point(385, 247);
            m_tb256to511Perc.Name = "m_tb256to511Perc";
            m_tb256to511Perc.Size = new System.Drawing.Size(197, 22);
            m_tb256to511Perc.TabIndex = 81;
            m_tb256to511Perc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tb128to255Perc
            // 
            m_tb128to255Perc.AvsRegistrationName = null;
            m_tb128to255Perc.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_tb128to255Perc.ControlIDString = "128to255Perc";
            m_tb128to255Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tb128to255Perc.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tb128to255Perc.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tb128to255Perc.Location = new System.Drawing.Point(385, 225);
            m_tb128to255Perc.Name = "m_tb128to255Perc";
            m_tb128to255Perc.Size = new System.Drawing.Size(197, 22);
            m_tb128to255Perc.TabIndex = 82;
            m_tb128to255Perc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tb1024to1518Perc
            // 
            m_tb1024to1518Perc.AvsRegistrationName = null;
            m_tb1024to1518Perc.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tb1024to1518Perc.ControlIDString = "1024to1518Perc";
            m_tb1024to1518Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tb1024to1518Perc.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tb1024to1518Perc.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tb1024to1518Perc.Location = new System.Drawing.Point(385, 290);
            m_tb1024to1518Perc.Name = "m_tb1024to1518Perc";
            m_tb1024to1518Perc.Size = new System.Drawing.Size(197, 22);
            m_tb1024to1518Perc.TabIndex = 83;
            m_tb1024to1518Perc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblRxCount
            // 
            m_lblRxCount.AvsRegistrationName = null;
            m_lblRxCount.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            m_lblRxCount.ControlIDString = "RxCount";
            m_lblRxCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblRxCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblRxCount.ForeColor = System.Drawing.Color.White;
            m_lblRxCount.Location = new System.Drawing.Point(385, 6);
            m_lblRxCount.Name = "m_lblRxCount";
            m_lblRxCount.Size = new System.Drawing.Size(197, 20);
            m_lblRxCount.TabIndex = 168;
            m_lblRxCount.Text = "RX Count";
            m_lblRxCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_labelTxCount
            // 
            m_labelTxCount.AvsRegistrationName = null;
            m_labelTxCount.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            m_labelTxCount.ControlIDString = "TxCount";
            m_labelTxCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_labelTxCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_labelTxCount.ForeColor = System.Drawing.Color.White;
            m_labelTxCount.Location = new System.Drawing.Point(187, 6);
            m_labelTxCount.Name = "m_labelTxCount";
            m_labelTxCount.Size = new System.Drawing.Size(197, 20);
            m_labelTxCount.TabIndex = 169;
            m_labelTxCount.Text = "TX Count";
            m_labelTxCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbBroadcastTXCount
            // 
            m_tbBroadcastTXCount.AvsRegistrationName = null;
            m_tbBroadcastTXCount.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_tbBroadcastTXCount.ControlIDString = "BroadcastTXCount";
            m_tbBroadcastTXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbBroadcastTXCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbBroadcastTXCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbBroadcastTXCount.Location = new System.Drawing.Point(187, 48);
            m_tbBroadcastTXCount.Name = "m_tbBroadcastTXCount";
            m_tbBroadcastTXCount.Size = new System.Drawing.Size(197, 22);
            m_tbBroadcastTXCount.TabIndex = 174;
            m_tbBroadcastTXCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblBroadcast
            // 
            m_lblBroadcast.AvsRegistrationName = null;
            m_lblBroadcast.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblBroadcast.ControlIDString = "m_lblBroadcast";
            m_lblBroadcast.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblBroadcast.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblBroadcast.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblBroadcast.Location = new System.Drawing.Point(6, 48);
            m_lblBroadcast.Name = "m_lblBroadcast";
            m_lblBroadcast.Size = new System.Drawing.Size(180, 22);
            m_lblBroadcast.TabIndex = 180;
            m_lblBroadcast.Text = "Broadcast";
            m_lblBroadcast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblTotal
            // 
            m_lblTotal.AvsRegistrationName = null;
            m_lblTotal.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_lblTotal.ControlIDString = "m_lblTotal";
            m_lblTotal.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblTotal.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblTotal.Location = new System.Drawing.Point(6, 114);
            m_lblTotal.Name = "m_lblTotal";
            m_lblTotal.Size = new System.Drawing.Size(180, 22);
            m_lblTotal.TabIndex = 182;
            m_lblTotal.Text = "Total";
            m_lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbMulticastTXCount
            // 
            m_tbMulticastTXCount.AvsRegistrationName = null;
            m_tbMulticastTXCount.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tbMulticastTXCount.ControlIDString = "MulticastTXCount";
            m_tbMulticastTXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbMulticastTXCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbMulticastTXCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbMulticastTXCount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            m_tbMulticastTXCount.Location = new System.Drawing.Point(187, 26);
            m_tbMulticastTXCount.Name = "m_tbMulticastTXCount";
            m_tbMulticastTXCount.Size = new System.Drawing.Size(197, 22);
            m_tbMulticastTXCount.TabIndex = 170;
            m_tbMulticastTXCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblMulticast
            // 
            m_lblMulticast.AvsRegistrationName = null;
            m_lblMulticast.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_lblMulticast.ControlIDString = "m_lblMulticast";
            m_lblMulticast.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblMulticast.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblMulticast.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblMulticast.Location = new System.Drawing.Point(6, 26);
            m_lblMulticast.Name = "m_lblMulticast";
            m_lblMulticast.Size = new System.Drawing.Size(180, 22);
            m_lblMulticast.TabIndex = 184;
            m_lblMulticast.Text = "Multicast";
            m_lblMulticast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblNonUnicast
            // 
            m_lblNonUnicast.AvsRegistrationName = null;
            m_lblNonUnicast.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblNonUnicast.ControlIDString = "m_lblNonUnicast";
            m_lblNonUnicast.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblNonUnicast.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblNonUnicast.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblNonUnicast.Location = new System.Drawing.Point(6, 92);
            m_lblNonUnicast.Name = "m_lblNonUnicast";
            m_lblNonUnicast.Size = new System.Drawing.Size(180, 22);
            m_lblNonUnicast.TabIndex = 181;
            m_lblNonUnicast.Text = "Non-Unicast";
            m_lblNonUnicast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbNonUnicastTXCount
            // 
            m_tbNonUnicastTXCount.AvsRegistrationName = null;
            m_tbNonUnicastTXCount.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_tbNonUnicastTXCount.ControlIDString = "NUnicastTXCount";
            m_tbNonUnicastTXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbNonUnicastTXCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbNonUnicastTXCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbNonUnicastTXCount.Location = new System.Drawing.Point(187, 92);
            m_tbNonUnicastTXCount.Name = "m_tbNonUnicastTXCount";
            m_tbNonUnicastTXCount.Size = new System.Drawing.Size(197, 22);
            m_tbNonUnicastTXCount.TabIndex = 171;
            m_tbNonUnicastTXCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbTotalTXCount
            // 
            m_tbTotalTXCount.AvsRegistrationName = null;
            m_tbTotalTXCount.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tbTotalTXCount.ControlIDString = "TotalTXCount";
            m_tbTotalTXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbTotalTXCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbTotalTXCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbTotalTXCount.Location = new System.Drawing.Point(187, 114);
            m_tbTotalTXCount.Name = "m_tbTotalTXCount";
            m_tbTotalTXCount.Size = new System.Drawing.Size(197, 22);
            m_tbTotalTXCount.TabIndex = 172;
            m_tbTotalTXCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbUnicastTXCount
            // 
            m_tbUnicastTXCount.AvsRegistrationName = null;
            m_tbUnicastTXCount.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tbUnicastTXCount.ControlIDString = "UnicastTXCount";
            m_tbUnicastTXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbUnicastTXCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbUnicastTXCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbUnicastTXCount.Location = new System.Drawing.Point(187, 70);
            m_tbUnicastTXCount.Name = "m_tbUnicastTXCount";
            m_tbUnicastTXCount.Size = new System.Drawing.Size(197, 22);
            m_tbUnicastTXCount.TabIndex = 173;
            m_tbUnicastTXCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblUnicast
            // 
            m_lblUnicast.AvsRegistrationName = null;
            m_lblUnicast.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_lblUnicast.ControlIDString = "m_lblUnicast";
            m_lblUnicast.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblUnicast.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblUnicast.ForeColor = System.Drawing.SystemColors.ControlText;
            m_lblUnicast.Location = new System.Drawing.Point(6, 70);
            m_lblUnicast.Name = "m_lblUnicast";
            m_lblUnicast.Size = new System.Drawing.Size(180, 22);
            m_lblUnicast.TabIndex = 183;
            m_lblUnicast.Text = "Unicast";
            m_lblUnicast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_tbBroadcastRXCount
            // 
            m_tbBroadcastRXCount.AvsRegistrationName = null;
            m_tbBroadcastRXCount.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_tbBroadcastRXCount.ControlIDString = "BroadcastRXCount";
            m_tbBroadcastRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbBroadcastRXCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbBroadcastRXCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbBroadcastRXCount.Location = new System.Drawing.Point(385, 48);
            m_tbBroadcastRXCount.Name = "m_tbBroadcastRXCount";
            m_tbBroadcastRXCount.Size = new System.Drawing.Size(197, 22);
            m_tbBroadcastRXCount.TabIndex = 175;
            m_tbBroadcastRXCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbUnicastRXCount
            // 
            m_tbUnicastRXCount.AvsRegistrationName = null;
            m_tbUnicastRXCount.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tbUnicastRXCount.ControlIDString = "UnicastRXCount";
            m_tbUnicastRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbUnicastRXCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbUnicastRXCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbUnicastRXCount.Location = new System.Drawing.Point(385, 70);
            m_tbUnicastRXCount.Name = "m_tbUnicastRXCount";
            m_tbUnicastRXCount.Size = new System.Drawing.Size(197, 22);
            m_tbUnicastRXCount.TabIndex = 179;
            m_tbUnicastRXCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbMulticastRXCount
            // 
            m_tbMulticastRXCount.AvsRegistrationName = null;
            m_tbMulticastRXCount.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tbMulticastRXCount.ControlIDString = "MulticastRXCount";
            m_tbMulticastRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbMulticastRXCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbMulticastRXCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbMulticastRXCount.Location = new System.Drawing.Point(385, 26);
            m_tbMulticastRXCount.Name = "m_tbMulticastRXCount";
            m_tbMulticastRXCount.Size = new System.Drawing.Size(197, 22);
            m_tbMulticastRXCount.TabIndex = 176;
            m_tbMulticastRXCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbTotalRXCount
            // 
            m_tbTotalRXCount.AvsRegistrationName = null;
            m_tbTotalRXCount.BackColor = System.Drawing.Color.FromArgb(216, 230, 245);
            m_tbTotalRXCount.ControlIDString = "TotalRXCount";
            m_tbTotalRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbTotalRXCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbTotalRXCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbTotalRXCount.Location = new System.Drawing.Point(385, 114);
            m_tbTotalRXCount.Name = "m_tbTotalRXCount";
            m_tbTotalRXCount.Size = new System.Drawing.Size(197, 22);
            m_tbTotalRXCount.TabIndex = 178;
            m_tbTotalRXCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_tbNonUnicastRXCount
            // 
            m_tbNonUnicastRXCount.AvsRegistrationName = null;
            m_tbNonUnicastRXCount.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_tbNonUnicastRXCount.ControlIDString = "NUnicastRXCount";
            m_tbNonUnicastRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_tbNonUnicastRXCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_tbNonUnicastRXCount.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_tbNonUnicastRXCount.Location = new System.Drawing.Point(385, 92);
            m_tbNonUnicastRXCount.Name = "m_tbNonUnicastRXCount";
            m_tbNonUnicastRXCount.Size = new System.Drawing.Size(197, 22);
            m_tbNonUnicastRXCount.TabIndex = 177;
            m_tbNonUnicastRXCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblFrameSizeRxCount
            // 
            m_lblFrameSizeRxCount.AvsRegistrationName = null;
            m_lblFrameSizeRxCount.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            m_lblFrameSizeRxCount.ControlIDString = "m_lblFrameSizeRxCount";
            m_lblFrameSizeRxCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblFrameSizeRxCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblFrameSizeRxCount.ForeColor = System.Drawing.Color.White;
            m_lblFrameSizeRxCount.Location = new System.Drawing.Point(6, 138);
            m_lblFrameSizeRxCount.Name = "a200CompUILabel1";
            m_lblFrameSizeRxCount.Size = new System.Drawing.Size(180, 20);
            m_lblFrameSizeRxCount.TabIndex = 185;
            m_lblFrameSizeRxCount.Text = "Frame Size";
            m_lblFrameSizeRxCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblFrameTypeRXCount
            // 
            m_lblFrameTypeRXCount.AvsRegistrationName = null;
            m_lblFrameTypeRXCount.BackColor = System.Drawing.Color.FromArgb(16, 57, 132);
            m_lblFrameTypeRXCount.ControlIDString = "m_lblFrameSizeRxCount";
            m_lblFrameTypeRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblFrameTypeRXCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
            m_lblFrameTypeRXCount.ForeColor = System.Drawing.Color.White;
            m_lblFrameTypeRXCount.Location = new System.Drawing.Point(6, 6);
            m_lblFrameTypeRXCount.Name = "a200CompUILabel2";
            m_lblFrameTypeRXCount.Size = new System.Drawing.Size(180, 20);
            m_lblFrameTypeRXCount.TabIndex = 186;
            m_lblFrameTypeRXCount.Text = "Frame Type";
            m_lblFrameTypeRXCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TrafficGenResultStatistics
            // 
            BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            Controls.Add(m_lblFrameTypeRXCount);
            Controls.Add(m_lblFrameSizeRxCount);
            Controls.Add(m_lblRxCount);
            Controls.Add(m_labelTxCount);
            Controls.Add(m_tbBroadcastTXCount);
            Controls.Add(m_lblTotal);
            Controls.Add(m_tbMulticastTXCount);
            Controls.Add(m_lblNonUnicast);
            Controls.Add(m_tbNonUnicastTXCount);
            Controls.Add(m_lblMulticast);
            Controls.Add(m_tbTotalTXCount);
            Controls.Add(m_lblBroadcast);
            Controls.Add(m_tbUnicastTXCount);
            Controls.Add(m_lblUnicast);
            Controls.Add(m_tbBroadcastRXCount);
            Controls.Add(m_tbUnicastRXCount);
            Controls.Add(m_tbMulticastRXCount);
            Controls.Add(m_tbTotalRXCount);
            Controls.Add(m_tbNonUnicastRXCount);
            Controls.Add(m_cbFrameSizeTotal);
            Controls.Add(m_lblFrameSize65to127);
            Controls.Add(m_lblFrameSize1024to1518);
            Controls.Add(m_tb1024to1518Perc);
            Controls.Add(m_lblFrameSize128to255);
            Controls.Add(m_tb128to255Perc);
            Controls.Add(m_lblFrameSize256to511);
            Controls.Add(m_tb256to511Perc);
            Controls.Add(m_lblFrameSize512to1023);
            Controls.Add(m_tb512to1023Perc);
            Controls.Add(m_lblFrameSize64);
            Controls.Add(m_tbEquals64Perc);
            Controls.Add(m_tb65to127Perc);
            Controls.Add(m_lblFrameSizeGreater1518);
            Controls.Add(m_tbGT1518Perc);
            Controls.Add(m_lblFrameSizeLess64);
            Controls.Add(m_tbLT64Perc);
            Controls.Add(m_lblFrameRxCount);
            Controls.Add(m_lblPercent);
            Controls.Add(m_lblFrameSizeTotal);
            Controls.Add(m_tbTotalFrameSizeCount);
            Controls.Add(m_tb1024to1518Count);
            Controls.Add(m_tbLT64Count);
            Controls.Add(m_tb128to255Count);
            Controls.Add(m_tbGT1518Count);
            Controls.Add(m_tb256to511Count);
            Controls.Add(m_tb65to127Count);
            Controls.Add(m_tb512to1023Count);
            Controls.Add(m_tbEquals64Count);
            Name = "TrafficGenResultStatistics";
            Size = new System.Drawing.Size(592, 367);
            ResumeLayout(false);
        }

        #endregion
    }
}
