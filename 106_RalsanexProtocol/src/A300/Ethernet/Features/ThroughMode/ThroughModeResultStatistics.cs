/*
 * Shows receive counters for both directions of a two-port link as read-only boxes on a protocol
 * page. Controls whose names start P1ToP2 show data from the port 1 page model, and controls named
 * P2ToP1 show data from the port 2 model. OnInitializeView fetches both models, calls Request on
 * each and fills every box once. After that, each model's ModelChanged event refreshes only that
 * port's column of counts, percentages and DisplayStates. Each size bucket's percentage is derived
 * from its count and that port's total frame count. Dispose calls Release on the models.
 */
namespace Ralsanex.Protocol.A300.Ethernet.Features.ThroughMode
{
   using System;
   using System.ComponentModel;
   using System.Windows.Forms;
   using Ralsanex.Kernos.UI.Automation;
   using Ralsanex.Protocol.Design.Presentation;
   using Ralsanex.Protocol.Design.UI;
   using Ralsanex.Protocol.Services.UI.Controls;
   using Ralsanex.Protocol.ThroughMode.Presentation;

   /// <summary>
   /// The attribute keeps this page out of the WinForms designer toolbox; it is meant to be created
   /// by the page framework, not dropped onto other forms.
   /// </summary>
   [ToolboxItem(false)]
   public class ThroughModeResultStatistics : ProtocolPage
   {
      #region Construction and Destruction

      /// <summary>
      /// Only the controls exist after construction; both page model fields stay null until
      /// OnInitializeView runs, so nothing that reads a model may be called from here.
      /// </summary>
      public ThroughModeResultStatistics()
      {
         InitializeComponent();
      }

      #endregion Construction and Destruction

      #region ProtocolPage Methods and Properties

      protected override void RegisterControlsForAutomation()
      {
         // Port 1 column: every size-bucket count and percentage box, the total frame-size box and
         // the column header label. Each is passed to RegisterControl before the base
         // implementation runs.
         RegisterControl(m_txtP1ToP2LT64Perc);
         RegisterControl(m_txtP1ToP2LT64Count);
         RegisterControl(m_lblP1ToP2FrameRxCount);
         RegisterControl(m_txtP1ToP21024to1518Count);
         RegisterControl(m_txtP1ToP21024to1518Perc);
         RegisterControl(m_txtP1ToP2128to255Count);
         RegisterControl(m_txtP1ToP2128to255Perc);
         RegisterControl(m_txtP1ToP2256to511Count);
         RegisterControl(m_txtP1ToP2256to511Perc);
         RegisterControl(m_txtP1ToP2512to1023Count);
         RegisterControl(m_txtP1ToP2512to1023Perc);
         RegisterControl(m_txtP1ToP265to127Count);
         RegisterControl(m_txtP1ToP265to127Perc);
         RegisterControl(m_txtP1ToP2Equals64Count);
         RegisterControl(m_txtP1ToP2Equals64Perc);
         RegisterControl(m_txtP1ToP2GT1518Count);
         RegisterControl(m_txtP1ToP2GT1518Perc);
         RegisterControl(m_txtP1ToP2TotalFrameSizeCount);

         // Port 2 column, in the same order as port 1, so the two directions register as matching
         // sets.
         RegisterControl(m_txtP2ToP1LT64Perc);
         RegisterControl(m_txtP2ToP1LT64Count);
         RegisterControl(m_lblP2ToP1FrameRxCount);
         RegisterControl(m_txtP2ToP11024to1518Count);
         RegisterControl(m_txtP2ToP11024to1518Perc);
         RegisterControl(m_txtP2ToP1128to255Count);
         RegisterControl(m_txtP2ToP1128to255Perc);
         RegisterControl(m_txtP2ToP1256to511Count);
         RegisterControl(m_txtP2ToP1256to511Perc);
         RegisterControl(m_txtP2ToP1512to1023Count);
         RegisterControl(m_txtP2ToP1512to1023Perc);
         RegisterControl(m_txtP2ToP165to127Count);
         RegisterControl(m_txtP2ToP165to127Perc);
         RegisterControl(m_txtP2ToP1Equals64Count);
         RegisterControl(m_txtP2ToP1Equals64Perc);
         RegisterControl(m_txtP2ToP1GT1518Count);
         RegisterControl(m_txtP2ToP1GT1518Perc);
         RegisterControl(m_txtP2ToP1TotalFrameSizeCount);

         // Direction header labels above the frame-type block, which sit at the top of each
         // column.
         RegisterControl(m_lblP1ToP2RxCount);
         RegisterControl(m_lblP2ToP1RxCount);

         // Frame-type counters for both directions. These have counts but no percentage boxes.
         RegisterControl(m_txtP1ToP2BroadcastRXCount);
         RegisterControl(m_txtP2ToP1BroadcastRXCount);
         RegisterControl(m_txtP1ToP2MulticastRXCount);
         RegisterControl(m_txtP2ToP1MulticastRXCount);
         RegisterControl(m_txtP1ToP2NonUnicastRXCount);
         RegisterControl(m_txtP2ToP1NonUnicastRXCount);
         RegisterControl(m_txtP1ToP2TotalRXCount);
         RegisterControl(m_txtP2ToP1TotalRXCount);
         RegisterControl(m_txtP1ToP2UnicastRXCount);
         RegisterControl(m_txtP2ToP1UnicastRXCount);

         // The base call comes last, after all of this page's own controls have been registered.
         base.RegisterControlsForAutomation();
      }

      protected override void RegisterForEvents()
      {
         // Invalidate marks the whole page dirty and Update paints it at once. The page is
         // therefore redrawn before the model handlers are attached and further updates arrive.
         Invalidate();
         Update();
         // Each handler refreshes only its own port's column, so a change on one port does not
         // rewrite the other port's boxes.
         this.m_macPort1PageModel.ModelChanged += this.m_macPort1PageModel_ModelChanged;
         this.m_macPort2PageModel.ModelChanged += this.m_macPort2PageModel_ModelChanged;
      }

      protected override void UnregisterForEvents()
      {
         // Detaches each handler, the mirror of the subscription. Unsubscribing a handler that was
         // never attached is harmless in C#, so this is safe even if RegisterForEvents did not run.
         this.m_macPort1PageModel.ModelChanged -= this.m_macPort1PageModel_ModelChanged;
         this.m_macPort2PageModel.ModelChanged -= this.m_macPort2PageModel_ModelChanged;
      }

      /// <summary>
      /// Any ModelChanged from port 1 re-reads every port 1 counter rather than only the changed
      /// one. Suspending layout around the many Text and DisplayState writes lets the page lay
      /// itself out once when ResumeLayout runs.
      /// </summary>
      private void m_macPort1PageModel_ModelChanged(object sender, EventArgs e)
      {
         this.SuspendLayout();
         this.SetThroughModeStaticRxPort1PageModelControls();
         this.ResumeLayout();
      }

      /// <summary>
      /// Same as the port 1 handler, applied to the port 2 model and its column.
      /// </summary>
      private void m_macPort2PageModel_ModelChanged(object sender, EventArgs e)
      {
         this.SuspendLayout();
         this.SetThroughModeStaticRxPort2PageModelControls();
         this.ResumeLayout();
      }

      /// <summary>Method -> SetThroughModeStaticRxPort1PageModelControls</summary>
      /// <remarks>This method if used to update the port 1</remarks>
      private void SetThroughModeStaticRxPort1PageModelControls()
      {
         // static counters Rx Port 1
         this.m_txtP1ToP2TotalFrameSizeCount.DisplayState = this.m_macPort1PageModel.MacCounterFramesTotalOctets.DisplayState;
         // The frame-size total is written first. Each percentage below divides its bucket count
         // by this same MacCounterFramesTotalOctets count.
         this.m_txtP1ToP2TotalFrameSizeCount.Text = this.m_macPort1PageModel.MacCounterFramesTotalOctets.Count;

         this.m_txtP1ToP2LT64Count.DisplayState = this.m_macPort1PageModel.MacCounterFramesLess64Octets.DisplayState;
         this.m_txtP1ToP2LT64Count.Text = this.m_macPort1PageModel.MacCounterFramesLess64Octets.Count;
         this.m_txtP1ToP2LT64Perc.DisplayState = this.m_macPort1PageModel.MacCounterFramesLess64Octets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort1PageModel.MacCounterFramesLess64Octets.Count), Convert.ToDouble(this.m_macPort1PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP1ToP2LT64Perc);

         this.m_txtP1ToP2Equals64Count.DisplayState = this.m_macPort1PageModel.MacCounterFrames64Octets.DisplayState;
         this.m_txtP1ToP2Equals64Count.Text = this.m_macPort1PageModel.MacCounterFrames64Octets.Count;
         this.m_txtP1ToP2Equals64Perc.DisplayState = this.m_macPort1PageModel.MacCounterFrames64Octets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort1PageModel.MacCounterFrames64Octets.Count), Convert.ToDouble(this.m_macPort1PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP1ToP2Equals64Perc);

         this.m_txtP1ToP265to127Count.DisplayState = this.m_macPort1PageModel.MacCounterFrames65to127Octets.DisplayState;
         this.m_txtP1ToP265to127Count.Text = this.m_macPort1PageModel.MacCounterFrames65to127Octets.Count;
         this.m_txtP1ToP265to127Perc.DisplayState = this.m_macPort1PageModel.MacCounterFrames65to127Octets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort1PageModel.MacCounterFrames65to127Octets.Count), Convert.ToDouble(this.m_macPort1PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP1ToP265to127Perc);

         this.m_txtP1ToP2128to255Count.DisplayState = this.m_macPort1PageModel.MacCounterFrames128to255Octets.DisplayState;
         this.m_txtP1ToP2128to255Count.Text = this.m_macPort1PageModel.MacCounterFrames128to255Octets.Count;
         this.m_txtP1ToP2128to255Perc.DisplayState = this.m_macPort1PageModel.MacCounterFrames128to255Octets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort1PageModel.MacCounterFrames128to255Octets.Count), Convert.ToDouble(this.m_macPort1PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP1ToP2128to255Perc);

         this.m_txtP1ToP2256to511Count.DisplayState = this.m_macPort1PageModel.MacCounterFrames256to511Octets.DisplayState;
         this.m_txtP1ToP2256to511Count.Text = this.m_macPort1PageModel.MacCounterFrames256to511Octets.Count;
         this.m_txtP1ToP2256to511Perc.DisplayState = this.m_macPort1PageModel.MacCounterFrames256to511Octets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort1PageModel.MacCounterFrames256to511Octets.Count), Convert.ToDouble(this.m_macPort1PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP1ToP2256to511Perc);

         this.m_txtP1ToP2512to1023Count.DisplayState = this.m_macPort1PageModel.MacCounterFrames512to1023Octets.DisplayState;
         this.m_txtP1ToP2512to1023Count.Text = this.m_macPort1PageModel.MacCounterFrames512to1023Octets.Count;
         this.m_txtP1ToP2512to1023Perc.DisplayState = this.m_macPort1PageModel.MacCounterFrames512to1023Octets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort1PageModel.MacCounterFrames512to1023Octets.Count), Convert.ToDouble(this.m_macPort1PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP1ToP2512to1023Perc);

         this.m_txtP1ToP21024to1518Count.DisplayState = this.m_macPort1PageModel.MacCounterFrames1024to1518Octets.DisplayState;
         this.m_txtP1ToP21024to1518Count.Text = this.m_macPort1PageModel.MacCounterFrames1024to1518Octets.Count;
         this.m_txtP1ToP21024to1518Perc.DisplayState = this.m_macPort1PageModel.MacCounterFrames1024to1518Octets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort1PageModel.MacCounterFrames1024to1518Octets.Count), Convert.ToDouble(this.m_macPort1PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP1ToP21024to1518Perc);

         // The 1519-to-max counter feeds the boxes named GT1518. Frames of exactly 1518 octets are
         // counted in the 1024-to-1518 row above.
         this.m_txtP1ToP2GT1518Count.DisplayState = this.m_macPort1PageModel.MacCounterFrames1519toMaxOctets.DisplayState;
         this.m_txtP1ToP2GT1518Count.Text = this.m_macPort1PageModel.MacCounterFrames1519toMaxOctets.Count;
         this.m_txtP1ToP2GT1518Perc.DisplayState = this.m_macPort1PageModel.MacCounterFrames1519toMaxOctets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort1PageModel.MacCounterFrames1519toMaxOctets.Count), Convert.ToDouble(this.m_macPort1PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP1ToP2GT1518Perc);

         // Port RX Broadcast, Multicast, Unicast, Nonunicast
         this.m_txtP1ToP2TotalRXCount.DisplayState = this.m_macPort1PageModel.TotalRxCount.DisplayState;
         // The frame-type counters are read through Value rather than Count, and no percentage is
         // derived from them.
         this.m_txtP1ToP2TotalRXCount.Text = this.m_macPort1PageModel.TotalRxCount.Value;
         this.m_txtP1ToP2BroadcastRXCount.DisplayState = this.m_macPort1PageModel.BroadcastRxCount.DisplayState;
         this.m_txtP1ToP2BroadcastRXCount.Text = this.m_macPort1PageModel.BroadcastRxCount.Value;
         this.m_txtP1ToP2MulticastRXCount.DisplayState = this.m_macPort1PageModel.MulticastRxCount.DisplayState;
         this.m_txtP1ToP2MulticastRXCount.Text = this.m_macPort1PageModel.MulticastRxCount.Value;
         this.m_txtP1ToP2UnicastRXCount.DisplayState = this.m_macPort1PageModel.UnicastRxCount.DisplayState;
         this.m_txtP1ToP2UnicastRXCount.Text = this.m_macPort1PageModel.UnicastRxCount.Value;
         this.m_txtP1ToP2NonUnicastRXCount.DisplayState = this.m_macPort1PageModel.NUnicastRxCount.DisplayState;
         this.m_txtP1ToP2NonUnicastRXCount.Text = this.m_macPort1PageModel.NUnicastRxCount.Value;
      }

      /// <summary>Method -> SetThroughModeStaticRxPort2PageModelControls</summary>
      /// <remarks>This method if used to update the port 2</remarks>
      private void SetThroughModeStaticRxPort2PageModelControls()
      {
         // static counters Rx Port 2
         this.m_txtP2ToP1TotalFrameSizeCount.DisplayState = this.m_macPort2PageModel.MacCounterFramesTotalOctets.DisplayState;
         // Port 2 repeats the port 1 sequence step for step. The total is written first and is
         // used as the divisor for every port 2 percentage.
         this.m_txtP2ToP1TotalFrameSizeCount.Text = this.m_macPort2PageModel.MacCounterFramesTotalOctets.Count;

         this.m_txtP2ToP1LT64Count.DisplayState = this.m_macPort2PageModel.MacCounterFramesLess64Octets.DisplayState;
         this.m_txtP2ToP1LT64Count.Text = this.m_macPort2PageModel.MacCounterFramesLess64Octets.Count;
         this.m_txtP2ToP1LT64Perc.DisplayState = this.m_macPort2PageModel.MacCounterFramesLess64Octets.DisplayState;
         // Same example as for port 1: a count of 25 out of a total of 200 gives 12.5 before
         // formatting.
         this.setFrameSize(Convert.ToDouble(this.m_macPort2PageModel.MacCounterFramesLess64Octets.Count), Convert.ToDouble(this.m_macPort2PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP2ToP1LT64Perc);

         this.m_txtP2ToP1Equals64Count.DisplayState = this.m_macPort2PageModel.MacCounterFrames64Octets.DisplayState;
         this.m_txtP2ToP1Equals64Count.Text = this.m_macPort2PageModel.MacCounterFrames64Octets.Count;
         this.m_txtP2ToP1Equals64Perc.DisplayState = this.m_macPort2PageModel.MacCounterFrames64Octets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort2PageModel.MacCounterFrames64Octets.Count), Convert.ToDouble(this.m_macPort2PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP2ToP1Equals64Perc);

         this.m_txtP2ToP165to127Count.DisplayState = this.m_macPort2PageModel.MacCounterFrames65to127Octets.DisplayState;
         this.m_txtP2ToP165to127Count.Text = this.m_macPort2PageModel.MacCounterFrames65to127Octets.Count;
         this.m_txtP2ToP165to127Perc.DisplayState = this.m_macPort2PageModel.MacCounterFrames65to127Octets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort2PageModel.MacCounterFrames65to127Octets.Count), Convert.ToDouble(this.m_macPort2PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP2ToP165to127Perc);

         this.m_txtP2ToP1128to255Count.DisplayState = this.m_macPort2PageModel.MacCounterFrames128to255Octets.DisplayState;
         this.m_txtP2ToP1128to255Count.Text = this.m_macPort2PageModel.MacCounterFrames128to255Octets.Count;
         this.m_txtP2ToP1128to255Perc.DisplayState = this.m_macPort2PageModel.MacCounterFrames128to255Octets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort2PageModel.MacCounterFrames128to255Octets.Count), Convert.ToDouble(this.m_macPort2PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP2ToP1128to255Perc);

         this.m_txtP2ToP1256to511Count.DisplayState = this.m_macPort2PageModel.MacCounterFrames256to511Octets.DisplayState;
         this.m_txtP2ToP1256to511Count.Text = this.m_macPort2PageModel.MacCounterFrames256to511Octets.Count;
         this.m_txtP2ToP1256to511Perc.DisplayState = this.m_macPort2PageModel.MacCounterFrames256to511Octets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort2PageModel.MacCounterFrames256to511Octets.Count), Convert.ToDouble(this.m_macPort2PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP2ToP1256to511Perc);

         this.m_txtP2ToP1512to1023Count.DisplayState = this.m_macPort2PageModel.MacCounterFrames512to1023Octets.DisplayState;
         this.m_txtP2ToP1512to1023Count.Text = this.m_macPort2PageModel.MacCounterFrames512to1023Octets.Count;
         this.m_txtP2ToP1512to1023Perc.DisplayState = this.m_macPort2PageModel.MacCounterFrames512to1023Octets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort2PageModel.MacCounterFrames512to1023Octets.Count), Convert.ToDouble(this.m_macPort2PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP2ToP1512to1023Perc);

         this.m_txtP2ToP11024to1518Count.DisplayState = this.m_macPort2PageModel.MacCounterFrames1024to1518Octets.DisplayState;
         this.m_txtP2ToP11024to1518Count.Text = this.m_macPort2PageModel.MacCounterFrames1024to1518Octets.Count;
         this.m_txtP2ToP11024to1518Perc.DisplayState = this.m_macPort2PageModel.MacCounterFrames1024to1518Octets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort2PageModel.MacCounterFrames1024to1518Octets.Count), Convert.ToDouble(this.m_macPort2PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP2ToP11024to1518Perc);

         this.m_txtP2ToP1GT1518Count.DisplayState = this.m_macPort2PageModel.MacCounterFrames1519toMaxOctets.DisplayState;
         this.m_txtP2ToP1GT1518Count.Text = this.m_macPort2PageModel.MacCounterFrames1519toMaxOctets.Count;
         this.m_txtP2ToP1GT1518Perc.DisplayState = this.m_macPort2PageModel.MacCounterFrames1519toMaxOctets.DisplayState;
         this.setFrameSize(Convert.ToDouble(this.m_macPort2PageModel.MacCounterFrames1519toMaxOctets.Count), Convert.ToDouble(this.m_macPort2PageModel.MacCounterFramesTotalOctets.Count), this.m_txtP2ToP1GT1518Perc);

         // Port RX Broadcast, Multicast, Unicast, Nonunicast
         this.m_txtP2ToP1TotalRXCount.DisplayState = this.m_macPort2PageModel.TotalRxCount.DisplayState;
         // The port 2 frame-type boxes also use Value and have no percentage column.
         this.m_txtP2ToP1TotalRXCount.Text = this.m_macPort2PageModel.TotalRxCount.Value;
         this.m_txtP2ToP1BroadcastRXCount.DisplayState = this.m_macPort2PageModel.BroadcastRxCount.DisplayState;
         this.m_txtP2ToP1BroadcastRXCount.Text = this.m_macPort2PageModel.BroadcastRxCount.Value;
         this.m_txtP2ToP1MulticastRXCount.DisplayState = this.m_macPort2PageModel.MulticastRxCount.DisplayState;
         this.m_txtP2ToP1MulticastRXCount.Text = this.m_macPort2PageModel.MulticastRxCount.Value;
         this.m_txtP2ToP1UnicastRXCount.DisplayState = this.m_macPort2PageModel.UnicastRxCount.DisplayState;
         this.m_txtP2ToP1UnicastRXCount.Text = this.m_macPort2PageModel.UnicastRxCount.Value;
         this.m_txtP2ToP1NonUnicastRXCount.DisplayState = this.m_macPort2PageModel.NUnicastRxCount.DisplayState;
         this.m_txtP2ToP1NonUnicastRXCount.Text = this.m_macPort2PageModel.NUnicastRxCount.Value;
      }

      /// <summary>
      /// Row and header texts are taken from the port 1 model's StringLoader, so
      /// m_macPort1PageModel must already be assigned when this runs. Only the port 1 boxes get
      /// LabelText. In InitializeComponent, each port 2 box is given the same Label control as its
      /// port 1 counterpart.
      /// </summary>
      protected override void LoadStrings()
      {
         this.m_txtP1ToP2LT64Count.LabelText = this.m_macPort1PageModel.StringLoader.FramesLess64Port1;
         this.m_txtP1ToP21024to1518Count.LabelText = this.m_macPort1PageModel.StringLoader.Frames1024to1518Port1;
         this.m_txtP1ToP2128to255Count.LabelText = this.m_macPort1PageModel.StringLoader.Frames128to255Port1;
         this.m_txtP1ToP2256to511Count.LabelText = this.m_macPort1PageModel.StringLoader.Frames256to511Port1;
         this.m_txtP1ToP2512to1023Count.LabelText = this.m_macPort1PageModel.StringLoader.Frames512to1023Port1;
         this.m_txtP1ToP265to127Count.LabelText = this.m_macPort1PageModel.StringLoader.Frames65to127Port1;
         this.m_txtP1ToP2Equals64Count.LabelText = this.m_macPort1PageModel.StringLoader.FramesEqual64Port1;
         this.m_txtP1ToP2GT1518Count.LabelText = this.m_macPort1PageModel.StringLoader.Frames1519toMaxPort1;
         // The frame-size total row and the frame-type total row below both use the same Total
         // string.
         this.m_txtP1ToP2TotalFrameSizeCount.LabelText = this.m_macPort1PageModel.StringLoader.Total;

         // Frame type labels
         this.m_txtP1ToP2MulticastRXCount.LabelText = this.m_macPort1PageModel.StringLoader.Multicast;
         this.m_txtP1ToP2BroadcastRXCount.LabelText = this.m_macPort1PageModel.StringLoader.Broadcast;
         this.m_txtP1ToP2UnicastRXCount.LabelText = this.m_macPort1PageModel.StringLoader.Unicast;
         this.m_txtP1ToP2NonUnicastRXCount.LabelText = this.m_macPort1PageModel.StringLoader.NonUnicast;
         this.m_txtP1ToP2TotalRXCount.LabelText = this.m_macPort1PageModel.StringLoader.Total;

         // Count and Port Strings
         this.m_lblP2ToP1FrameRxLabelCount.Text = this.m_macPort1PageModel.StringLoader.Count;
         this.m_lblP1ToP2FrameRxLabelCount.Text = this.m_macPort1PageModel.StringLoader.Count;
         this.m_lblP1ToP2RxLabelCount.Text = this.m_macPort1PageModel.StringLoader.Count;
         this.m_lblP2ToP1RxLabelCount.Text = this.m_macPort1PageModel.StringLoader.Count;

         // Frame Type and Frame Size
         this.m_lblFrameType.Text = this.m_globalization.GetString(LanguageThroughMode.ID, "ThroughMode.FrameType");
         this.m_lblFrameSize.Text = this.m_globalization.GetString(LanguageThroughMode.ID, "ThroughMode.FrameSize");
      }

      /// <summary>Utility method setFrameSize</summary>
      /// <remarks>This method if used to update the value when the information was passed from the Page Model.</remarks>
      private void setFrameSize(double currentCount, double totalCount, A200CompUIReadOnlyTextBox tbFramePerc)
      {
         // Only a positive total is divided by. With a total of 0, double division would give NaN
         // or infinity instead of throwing. In that case the else branch shows the formatted total
         // itself, for example 0 followed by " %". A negative total also takes the else branch.
         if (totalCount > 0)
         {
            // The ratio is scaled to 0..100 before formatting. The " %" suffix is added here, not
            // by the formatter.
            tbFramePerc.Text = this.m_percentFormatter.GetString((currentCount / totalCount) * 100) + " %";
         }
         else
         {
            tbFramePerc.Text = this.m_percentFormatter.GetString(totalCount) + " %";
         }
      }
      #endregion // ProtocolPage Methods and Properties

      #region IViewPage Methods and Properties Members

      /// <summary>Must be called after the view has been constructed by the view
      /// service, before it is activated, and can be used to initialize the view based on the
      /// context as found in the work context's explorer.</summary>
      protected override void OnInitializeView()
      {
         // Both models are looked up by their type and instance number 1 and then cast. If the
         // provider returns a different type, this throws InvalidCastException. LoadStrings and
         // both update methods read these fields, so they must be assigned before any of those
         // run.
         this.m_macPort1PageModel = (MacPort1PageModel)this.PageModelProvider.GetPageModel(new PageModelID(typeof(MacPort1PageModel), 1));
         this.m_macPort2PageModel = (MacPort2PageModel)this.PageModelProvider.GetPageModel(new PageModelID(typeof(MacPort2PageModel), 1));

         // Each Request here is paired with a Release in Dispose. Keep the two calls
         // balanced if either side changes.
         this.m_macPort1PageModel.Request();
         this.m_macPort2PageModel.Request();

         // Stored for LoadStrings, which looks up the frame-type and frame-size header texts
         // through it.
         this.m_globalization = this.WorkContext.Services.GetService<IGlobalizationServices>();

         // The base call runs after the models and globalization service are in place and before
         // the first fill below.
         base.OnInitializeView();

         // The first fill happens here, so the boxes show the current counters without waiting for
         // a ModelChanged event. Port 1 is filled before port 2, but the two are independent.
         this.SetThroughModeStaticRxPort1PageModelControls();
         this.SetThroughModeStaticRxPort2PageModelControls();
      }
      #endregion // IViewPage Methods

      #region Private Members

      #region Private Methods

      /// <summary>Cleans up resources</summary>
      /// <param name="disposing">Is disposing of resources</param>
      protected override void Dispose(bool disposing)
      {
         // Designer components are disposed only on an explicit Dispose. The finalizer path
         // (disposing false) skips them.
         if (disposing && (this.components != null))
            this.components.Dispose();
         // The port 1 field gates the whole block, so Release is called only if OnInitializeView
         // has assigned the models. Because only this field is cleared afterwards, a repeated
         // Dispose(true) skips the block and does not call Release a second time on either model.
         if (disposing && (this.m_macPort1PageModel != null))
         {
            this.m_macPort1PageModel.Release();
            this.m_macPort2PageModel.Release();
            this.m_macPort1PageModel = null;
         }

         // The base class disposes the child controls and its own resources after the models have
         // been released.
         base.Dispose(disposing);
      }

      /// <summary>Required method for Designer support - the content of the method cannot
      /// be modified by the code editor.</summary>
      private void InitializeComponent()
      {
         this.m_lblFrameSize1024to1518 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblFrameSize128to255 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblFrameSize256to511 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblFrameSize512to1023 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblFrameSize64 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblFrameSize65to127 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblFrameSizeGreater1518 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblFrameSizeLess64 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblP1ToP2FrameRxCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblFrameSizeTotal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_txtP1ToP21024to1518Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2128to255Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2256to511Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2512to1023Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2Equals64Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP265to127Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2GT1518Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2LT64Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2TotalFrameSizeCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2LT64Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2GT1518Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP265to127Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2Equals64Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2512to1023Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2256to511Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2128to255Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP21024to1518Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_lblP2ToP1RxCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblP1ToP2RxCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_txtP1ToP2BroadcastRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_lblBroadcast = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblTotal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_txtP1ToP2MulticastRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_lblMulticast = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblNonUnicast = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_txtP1ToP2NonUnicastRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2TotalRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP1ToP2UnicastRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_lblUnicast = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_txtP2ToP1BroadcastRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1UnicastRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1MulticastRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1TotalRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1NonUnicastRXCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP11024to1518Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1128to255Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1256to511Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1512to1023Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1Equals64Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP165to127Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1GT1518Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1LT64Perc = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_lblP2ToP1FrameRxCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_txtP2ToP1TotalFrameSizeCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP11024to1518Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1LT64Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1128to255Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1GT1518Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1256to511Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP165to127Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1512to1023Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_txtP2ToP1Equals64Count = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
         this.m_lblFrameType = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblFrameSize = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblP1ToP2FrameRxLabelCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblP1ToP2RxLabelCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblP2ToP1FrameRxLabelCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.m_lblP2ToP1RxLabelCount = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
         this.SuspendLayout();
         // 
         // m_lblFrameSize1024to1518
         // 
         this.m_lblFrameSize1024to1518.AvsRegistrationName = null;
         this.m_lblFrameSize1024to1518.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_lblFrameSize1024to1518.ControlIDString = "FrameSize1024to1518";
         this.m_lblFrameSize1024to1518.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblFrameSize1024to1518.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblFrameSize1024to1518.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblFrameSize1024to1518.Location = new System.Drawing.Point(9, 290);
         this.m_lblFrameSize1024to1518.Name = "m_lblFrameSize1024to1518";
         this.m_lblFrameSize1024to1518.Size = new System.Drawing.Size(180, 22);
         this.m_lblFrameSize1024to1518.TabIndex = 55;
         // 
         // m_lblFrameSize128to255
         // 
         this.m_lblFrameSize128to255.AvsRegistrationName = null;
         this.m_lblFrameSize128to255.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_lblFrameSize128to255.ControlIDString = "FrameSize128to255";
         this.m_lblFrameSize128to255.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblFrameSize128to255.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblFrameSize128to255.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblFrameSize128to255.Location = new System.Drawing.Point(9, 225);
         this.m_lblFrameSize128to255.Name = "m_lblFrameSize128to255";
         this.m_lblFrameSize128to255.Size = new System.Drawing.Size(180, 22);
         this.m_lblFrameSize128to255.TabIndex = 56;
         // 
         // m_lblFrameSize256to511
         // 
         this.m_lblFrameSize256to511.AvsRegistrationName = null;
         this.m_lblFrameSize256to511.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_lblFrameSize256to511.ControlIDString = "FrameSize256to511";
         this.m_lblFrameSize256to511.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblFrameSize256to511.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblFrameSize256to511.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblFrameSize256to511.Location = new System.Drawing.Point(9, 247);
         this.m_lblFrameSize256to511.Name = "m_lblFrameSize256to511";
         this.m_lblFrameSize256to511.Size = new System.Drawing.Size(180, 22);
         this.m_lblFrameSize256to511.TabIndex = 57;
         // 
         // m_lblFrameSize512to1023
         // 
         this.m_lblFrameSize512to1023.AvsRegistrationName = null;
         this.m_lblFrameSize512to1023.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_lblFrameSize512to1023.ControlIDString = "FrameSize512to1023";
         this.m_lblFrameSize512to1023.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblFrameSize512to1023.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblFrameSize512to1023.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblFrameSize512to1023.Location = new System.Drawing.Point(9, 269);
         this.m_lblFrameSize512to1023.Name = "m_lblFrameSize512to1023";
         this.m_lblFrameSize512to1023.Size = new System.Drawing.Size(180, 22);
         this.m_lblFrameSize512to1023.TabIndex = 58;
         // 
         // m_lblFrameSize64
         // 
         this.m_lblFrameSize64.AvsRegistrationName = null;
         this.m_lblFrameSize64.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_lblFrameSize64.ControlIDString = "FrameSize64";
         this.m_lblFrameSize64.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblFrameSize64.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblFrameSize64.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblFrameSize64.Location = new System.Drawing.Point(9, 181);
         this.m_lblFrameSize64.Name = "m_lblFrameSize64";
         this.m_lblFrameSize64.Size = new System.Drawing.Size(180, 22);
         this.m_lblFrameSize64.TabIndex = 59;
         // 
         // m_lblFrameSize65to127
         // 
         this.m_lblFrameSize65to127.AvsRegistrationName = null;
         this.m_lblFrameSize65to127.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_lblFrameSize65to127.ControlIDString = "FrameSize65to127";
         this.m_lblFrameSize65to127.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblFrameSize65to127.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblFrameSize65to127.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblFrameSize65to127.Location = new System.Drawing.Point(9, 203);
         this.m_lblFrameSize65to127.Name = "m_lblFrameSize65to127";
         this.m_lblFrameSize65to127.Size = new System.Drawing.Size(180, 22);
         this.m_lblFrameSize65to127.TabIndex = 60;
         // 
         // m_lblFrameSizeGreater1518
         // 
         this.m_lblFrameSizeGreater1518.AvsRegistrationName = null;
         this.m_lblFrameSizeGreater1518.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_lblFrameSizeGreater1518.ControlIDString = "FrameSizeGreater1518";
         this.m_lblFrameSizeGreater1518.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblFrameSizeGreater1518.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblFrameSizeGreater1518.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblFrameSizeGreater1518.Location = new System.Drawing.Point(9, 312);
         this.m_lblFrameSizeGreater1518.Name = "m_lblFrameSizeGreater1518";
         this.m_lblFrameSizeGreater1518.Size = new System.Drawing.Size(180, 22);
         this.m_lblFrameSizeGreater1518.TabIndex = 61;
         // 
         // m_lblFrameSizeLess64
         // 
         this.m_lblFrameSizeLess64.AvsRegistrationName = null;
         this.m_lblFrameSizeLess64.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_lblFrameSizeLess64.ControlIDString = "FrameSizeLess64";
         this.m_lblFrameSizeLess64.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblFrameSizeLess64.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblFrameSizeLess64.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblFrameSizeLess64.Location = new System.Drawing.Point(9, 159);
         this.m_lblFrameSizeLess64.Name = "m_lblFrameSizeLess64";
         this.m_lblFrameSizeLess64.Size = new System.Drawing.Size(180, 22);
         this.m_lblFrameSizeLess64.TabIndex = 62;
         // 
         // m_lblP1ToP2FrameRxCount
         // 
         this.m_lblP1ToP2FrameRxCount.AvsRegistrationName = null;
         this.m_lblP1ToP2FrameRxCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
         this.m_lblP1ToP2FrameRxCount.ControlIDString = "P1ToP2FrameRxCount";
         this.m_lblP1ToP2FrameRxCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblP1ToP2FrameRxCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.m_lblP1ToP2FrameRxCount.ForeColor = System.Drawing.Color.White;
         this.m_lblP1ToP2FrameRxCount.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.P1_P2_White;
         this.m_lblP1ToP2FrameRxCount.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.m_lblP1ToP2FrameRxCount.Location = new System.Drawing.Point(190, 139);
         this.m_lblP1ToP2FrameRxCount.Name = "m_lblP1ToP2FrameRxCount";
         this.m_lblP1ToP2FrameRxCount.Size = new System.Drawing.Size(109, 20);
         this.m_lblP1ToP2FrameRxCount.TabIndex = 63;
         this.m_lblP1ToP2FrameRxCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // m_lblFrameSizeTotal
         // 
         this.m_lblFrameSizeTotal.AvsRegistrationName = null;
         this.m_lblFrameSizeTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_lblFrameSizeTotal.ControlIDString = "FrameSizeTotal";
         this.m_lblFrameSizeTotal.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblFrameSizeTotal.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblFrameSizeTotal.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblFrameSizeTotal.Location = new System.Drawing.Point(9, 334);
         this.m_lblFrameSizeTotal.Name = "m_lblFrameSizeTotal";
         this.m_lblFrameSizeTotal.Size = new System.Drawing.Size(180, 22);
         this.m_lblFrameSizeTotal.TabIndex = 64;
         // 
         // m_txtP1ToP21024to1518Count
         // 
         this.m_txtP1ToP21024to1518Count.AvsRegistrationName = null;
         this.m_txtP1ToP21024to1518Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP1ToP21024to1518Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP21024to1518Count.ControlIDString = "P1ToP21024to1518Count";
         this.m_txtP1ToP21024to1518Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP21024to1518Count.Label = this.m_lblFrameSize1024to1518;
         this.m_txtP1ToP21024to1518Count.Location = new System.Drawing.Point(190, 290);
         this.m_txtP1ToP21024to1518Count.Multiline = true;
         this.m_txtP1ToP21024to1518Count.Name = "m_txtP1ToP21024to1518Count";
         this.m_txtP1ToP21024to1518Count.ReadOnly = true;
         this.m_txtP1ToP21024to1518Count.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP21024to1518Count.TabIndex = 66;
         this.m_txtP1ToP21024to1518Count.TabStop = false;
         this.m_txtP1ToP21024to1518Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP21024to1518Count.TextInputManager = null;
         // 
         // m_txtP1ToP2128to255Count
         // 
         this.m_txtP1ToP2128to255Count.AvsRegistrationName = null;
         this.m_txtP1ToP2128to255Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP1ToP2128to255Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2128to255Count.ControlIDString = "P1ToP2128to255Count";
         this.m_txtP1ToP2128to255Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2128to255Count.Label = this.m_lblFrameSize128to255;
         this.m_txtP1ToP2128to255Count.Location = new System.Drawing.Point(190, 225);
         this.m_txtP1ToP2128to255Count.Multiline = true;
         this.m_txtP1ToP2128to255Count.Name = "m_txtP1ToP2128to255Count";
         this.m_txtP1ToP2128to255Count.ReadOnly = true;
         this.m_txtP1ToP2128to255Count.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP2128to255Count.TabIndex = 67;
         this.m_txtP1ToP2128to255Count.TabStop = false;
         this.m_txtP1ToP2128to255Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2128to255Count.TextInputManager = null;
         // 
         // m_txtP1ToP2256to511Count
         // 
         this.m_txtP1ToP2256to511Count.AvsRegistrationName = null;
         this.m_txtP1ToP2256to511Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP1ToP2256to511Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2256to511Count.ControlIDString = "P1ToP2256to511Count";
         this.m_txtP1ToP2256to511Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2256to511Count.Label = this.m_lblFrameSize256to511;
         this.m_txtP1ToP2256to511Count.Location = new System.Drawing.Point(190, 247);
         this.m_txtP1ToP2256to511Count.Multiline = true;
         this.m_txtP1ToP2256to511Count.Name = "m_txtP1ToP2256to511Count";
         this.m_txtP1ToP2256to511Count.ReadOnly = true;
         this.m_txtP1ToP2256to511Count.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP2256to511Count.TabIndex = 68;
         this.m_txtP1ToP2256to511Count.TabStop = false;
         this.m_txtP1ToP2256to511Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2256to511Count.TextInputManager = null;
         // 
         // m_txtP1ToP2512to1023Count
         // 
         this.m_txtP1ToP2512to1023Count.AvsRegistrationName = null;
         this.m_txtP1ToP2512to1023Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP1ToP2512to1023Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2512to1023Count.ControlIDString = "P1ToP2512to1023Count";
         this.m_txtP1ToP2512to1023Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2512to1023Count.Label = this.m_lblFrameSize512to1023;
         this.m_txtP1ToP2512to1023Count.Location = new System.Drawing.Point(190, 269);
         this.m_txtP1ToP2512to1023Count.Multiline = true;
         this.m_txtP1ToP2512to1023Count.Name = "m_txtP1ToP2512to1023Count";
         this.m_txtP1ToP2512to1023Count.ReadOnly = true;
         this.m_txtP1ToP2512to1023Count.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP2512to1023Count.TabIndex = 69;
         this.m_txtP1ToP2512to1023Count.TabStop = false;
         this.m_txtP1ToP2512to1023Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2512to1023Count.TextInputManager = null;
         // 
         // m_txtP1ToP2Equals64Count
         // 
         this.m_txtP1ToP2Equals64Count.AvsRegistrationName = null;
         this.m_txtP1ToP2Equals64Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP1ToP2Equals64Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2Equals64Count.ControlIDString = "P1ToP2Equals64Count";
         this.m_txtP1ToP2Equals64Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2Equals64Count.Label = this.m_lblFrameSize64;
         this.m_txtP1ToP2Equals64Count.Location = new System.Drawing.Point(190, 181);
         this.m_txtP1ToP2Equals64Count.Multiline = true;
         this.m_txtP1ToP2Equals64Count.Name = "m_txtP1ToP2Equals64Count";
         this.m_txtP1ToP2Equals64Count.ReadOnly = true;
         this.m_txtP1ToP2Equals64Count.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP2Equals64Count.TabIndex = 70;
         this.m_txtP1ToP2Equals64Count.TabStop = false;
         this.m_txtP1ToP2Equals64Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2Equals64Count.TextInputManager = null;
         // 
         // m_txtP1ToP265to127Count
         // 
         this.m_txtP1ToP265to127Count.AvsRegistrationName = null;
         this.m_txtP1ToP265to127Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP1ToP265to127Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP265to127Count.ControlIDString = "P1ToP265to127Count";
         this.m_txtP1ToP265to127Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP265to127Count.Label = this.m_lblFrameSize65to127;
         this.m_txtP1ToP265to127Count.Location = new System.Drawing.Point(190, 203);
         this.m_txtP1ToP265to127Count.Multiline = true;
         this.m_txtP1ToP265to127Count.Name = "m_txtP1ToP265to127Count";
         this.m_txtP1ToP265to127Count.ReadOnly = true;
         this.m_txtP1ToP265to127Count.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP265to127Count.TabIndex = 71;
         this.m_txtP1ToP265to127Count.TabStop = false;
         this.m_txtP1ToP265to127Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP265to127Count.TextInputManager = null;
         // 
         // m_txtP1ToP2GT1518Count
         // 
         this.m_txtP1ToP2GT1518Count.AvsRegistrationName = null;
         this.m_txtP1ToP2GT1518Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP1ToP2GT1518Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2GT1518Count.ControlIDString = "P1ToP2GT1518Count";
         this.m_txtP1ToP2GT1518Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2GT1518Count.Label = this.m_lblFrameSizeGreater1518;
         this.m_txtP1ToP2GT1518Count.Location = new System.Drawing.Point(190, 312);
         this.m_txtP1ToP2GT1518Count.Multiline = true;
         this.m_txtP1ToP2GT1518Count.Name = "m_txtP1ToP2GT1518Count";
         this.m_txtP1ToP2GT1518Count.ReadOnly = true;
         this.m_txtP1ToP2GT1518Count.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP2GT1518Count.TabIndex = 72;
         this.m_txtP1ToP2GT1518Count.TabStop = false;
         this.m_txtP1ToP2GT1518Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2GT1518Count.TextInputManager = null;
         // 
         // m_txtP1ToP2LT64Count
         // 
         this.m_txtP1ToP2LT64Count.AvsRegistrationName = null;
         this.m_txtP1ToP2LT64Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP1ToP2LT64Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2LT64Count.ControlIDString = "P1ToP2LT64Count";
         this.m_txtP1ToP2LT64Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2LT64Count.Label = this.m_lblFrameSizeLess64;
         this.m_txtP1ToP2LT64Count.Location = new System.Drawing.Point(190, 159);
         this.m_txtP1ToP2LT64Count.Multiline = true;
         this.m_txtP1ToP2LT64Count.Name = "m_txtP1ToP2LT64Count";
         this.m_txtP1ToP2LT64Count.ReadOnly = true;
         this.m_txtP1ToP2LT64Count.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP2LT64Count.TabIndex = 73;
         this.m_txtP1ToP2LT64Count.TabStop = false;
         this.m_txtP1ToP2LT64Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2LT64Count.TextInputManager = null;
         // 
         // m_txtP1ToP2TotalFrameSizeCount
         // 
         this.m_txtP1ToP2TotalFrameSizeCount.AvsRegistrationName = null;
         this.m_txtP1ToP2TotalFrameSizeCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP1ToP2TotalFrameSizeCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2TotalFrameSizeCount.ControlIDString = "P1ToP2TotalFrameSizeCount";
         this.m_txtP1ToP2TotalFrameSizeCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2TotalFrameSizeCount.Label = this.m_lblFrameSizeTotal;
         this.m_txtP1ToP2TotalFrameSizeCount.Location = new System.Drawing.Point(190, 334);
         this.m_txtP1ToP2TotalFrameSizeCount.Multiline = true;
         this.m_txtP1ToP2TotalFrameSizeCount.Name = "m_txtP1ToP2TotalFrameSizeCount";
         this.m_txtP1ToP2TotalFrameSizeCount.ReadOnly = true;
         this.m_txtP1ToP2TotalFrameSizeCount.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP2TotalFrameSizeCount.TabIndex = 74;
         this.m_txtP1ToP2TotalFrameSizeCount.TabStop = false;
         this.m_txtP1ToP2TotalFrameSizeCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2TotalFrameSizeCount.TextInputManager = null;
         // 
         // m_txtP1ToP2LT64Perc
         // 
         this.m_txtP1ToP2LT64Perc.AvsRegistrationName = null;
         this.m_txtP1ToP2LT64Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP1ToP2LT64Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2LT64Perc.ControlIDString = "P1ToP2LT64Perc";
         this.m_txtP1ToP2LT64Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2LT64Perc.Label = null;
         this.m_txtP1ToP2LT64Perc.Location = new System.Drawing.Point(290, 159);
         this.m_txtP1ToP2LT64Perc.Multiline = true;
         this.m_txtP1ToP2LT64Perc.Name = "m_txtP1ToP2LT64Perc";
         this.m_txtP1ToP2LT64Perc.ReadOnly = true;
         this.m_txtP1ToP2LT64Perc.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP2LT64Perc.TabIndex = 76;
         this.m_txtP1ToP2LT64Perc.TabStop = false;
         this.m_txtP1ToP2LT64Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2LT64Perc.TextInputManager = null;
         // 
         // m_txtP1ToP2GT1518Perc
         // 
         this.m_txtP1ToP2GT1518Perc.AvsRegistrationName = null;
         this.m_txtP1ToP2GT1518Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP1ToP2GT1518Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2GT1518Perc.ControlIDString = "P1ToP2GT1518Perc";
         this.m_txtP1ToP2GT1518Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2GT1518Perc.Label = null;
         this.m_txtP1ToP2GT1518Perc.Location = new System.Drawing.Point(290, 312);
         this.m_txtP1ToP2GT1518Perc.Multiline = true;
         this.m_txtP1ToP2GT1518Perc.Name = "m_txtP1ToP2GT1518Perc";
         this.m_txtP1ToP2GT1518Perc.ReadOnly = true;
         this.m_txtP1ToP2GT1518Perc.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP2GT1518Perc.TabIndex = 77;
         this.m_txtP1ToP2GT1518Perc.TabStop = false;
         this.m_txtP1ToP2GT1518Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2GT1518Perc.TextInputManager = null;
         // 
         // m_txtP1ToP265to127Perc
         // 
         this.m_txtP1ToP265to127Perc.AvsRegistrationName = null;
         this.m_txtP1ToP265to127Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP1ToP265to127Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP265to127Perc.ControlIDString = "P1ToP265to127Perc";
         this.m_txtP1ToP265to127Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP265to127Perc.Label = null;
         this.m_txtP1ToP265to127Perc.Location = new System.Drawing.Point(290, 203);
         this.m_txtP1ToP265to127Perc.Multiline = true;
         this.m_txtP1ToP265to127Perc.Name = "m_txtP1ToP265to127Perc";
         this.m_txtP1ToP265to127Perc.ReadOnly = true;
         this.m_txtP1ToP265to127Perc.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP265to127Perc.TabIndex = 78;
         this.m_txtP1ToP265to127Perc.TabStop = false;
         this.m_txtP1ToP265to127Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP265to127Perc.TextInputManager = null;
         // 
         // m_txtP1ToP2Equals64Perc
         // 
         this.m_txtP1ToP2Equals64Perc.AvsRegistrationName = null;
         this.m_txtP1ToP2Equals64Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP1ToP2Equals64Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2Equals64Perc.ControlIDString = "P1ToP2Equals64Perc";
         this.m_txtP1ToP2Equals64Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2Equals64Perc.Label = null;
         this.m_txtP1ToP2Equals64Perc.Location = new System.Drawing.Point(290, 181);
         this.m_txtP1ToP2Equals64Perc.Multiline = true;
         this.m_txtP1ToP2Equals64Perc.Name = "m_txtP1ToP2Equals64Perc";
         this.m_txtP1ToP2Equals64Perc.ReadOnly = true;
         this.m_txtP1ToP2Equals64Perc.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP2Equals64Perc.TabIndex = 79;
         this.m_txtP1ToP2Equals64Perc.TabStop = false;
         this.m_txtP1ToP2Equals64Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2Equals64Perc.TextInputManager = null;
         // 
         // m_txtP1ToP2512to1023Perc
         // 
         this.m_txtP1ToP2512to1023Perc.AvsRegistrationName = null;
         this.m_txtP1ToP2512to1023Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP1ToP2512to1023Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2512to1023Perc.ControlIDString = "P1ToP2512to1023Perc";
         this.m_txtP1ToP2512to1023Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2512to1023Perc.Label = null;
         this.m_txtP1ToP2512to1023Perc.Location = new System.Drawing.Point(289, 269);
         this.m_txtP1ToP2512to1023Perc.Multiline = true;
         this.m_txtP1ToP2512to1023Perc.Name = "m_txtP1ToP2512to1023Perc";
         this.m_txtP1ToP2512to1023Perc.ReadOnly = true;
         this.m_txtP1ToP2512to1023Perc.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP2512to1023Perc.TabIndex = 80;
         this.m_txtP1ToP2512to1023Perc.TabStop = false;
         this.m_txtP1ToP2512to1023Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2512to1023Perc.TextInputManager = null;
         // 
         // m_txtP1ToP2256to511Perc
         // 
         this.m_txtP1ToP2256to511Perc.AvsRegistrationName = null;
         this.m_txtP1ToP2256to511Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP1ToP2256to511Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2256to511Perc.ControlIDString = "P1ToP2256to511Perc";
         this.m_txtP1ToP2256to511Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2256to511Perc.Label = null;
         this.m_txtP1ToP2256to511Perc.Location = new System.Drawing.Point(290, 247);
         this.m_txtP1ToP2256to511Perc.Multiline = true;
         this.m_txtP1ToP2256to511Perc.Name = "m_txtP1ToP2256to511Perc";
         this.m_txtP1ToP2256to511Perc.ReadOnly = true;
         this.m_txtP1ToP2256to511Perc.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP2256to511Perc.TabIndex = 81;
         this.m_txtP1ToP2256to511Perc.TabStop = false;
         this.m_txtP1ToP2256to511Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2256to511Perc.TextInputManager = null;
         // 
         // m_txtP1ToP2128to255Perc
         // 
         this.m_txtP1ToP2128to255Perc.AvsRegistrationName = null;
         this.m_txtP1ToP2128to255Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP1ToP2128to255Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2128to255Perc.ControlIDString = "P1ToP2128to255Perc";
         this.m_txtP1ToP2128to255Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2128to255Perc.Label = null;
         this.m_txtP1ToP2128to255Perc.Location = new System.Drawing.Point(290, 225);
         this.m_txtP1ToP2128to255Perc.Multiline = true;
         this.m_txtP1ToP2128to255Perc.Name = "m_txtP1ToP2128to255Perc";
         this.m_txtP1ToP2128to255Perc.ReadOnly = true;
         this.m_txtP1ToP2128to255Perc.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP2128to255Perc.TabIndex = 82;
         this.m_txtP1ToP2128to255Perc.TabStop = false;
         this.m_txtP1ToP2128to255Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2128to255Perc.TextInputManager = null;
         // 
         // m_txtP1ToP21024to1518Perc
         // 
         this.m_txtP1ToP21024to1518Perc.AvsRegistrationName = null;
         this.m_txtP1ToP21024to1518Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP1ToP21024to1518Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP21024to1518Perc.ControlIDString = "P1ToP21024to1518Perc";
         this.m_txtP1ToP21024to1518Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP21024to1518Perc.Label = null;
         this.m_txtP1ToP21024to1518Perc.Location = new System.Drawing.Point(290, 290);
         this.m_txtP1ToP21024to1518Perc.Multiline = true;
         this.m_txtP1ToP21024to1518Perc.Name = "m_txtP1ToP21024to1518Perc";
         this.m_txtP1ToP21024to1518Perc.ReadOnly = true;
         this.m_txtP1ToP21024to1518Perc.Size = new System.Drawing.Size(99, 22);
         this.m_txtP1ToP21024to1518Perc.TabIndex = 83;
         this.m_txtP1ToP21024to1518Perc.TabStop = false;
         this.m_txtP1ToP21024to1518Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP21024to1518Perc.TextInputManager = null;
         // 
         // m_lblP2ToP1RxCount
         // 
         this.m_lblP2ToP1RxCount.AvsRegistrationName = null;
         this.m_lblP2ToP1RxCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
         this.m_lblP2ToP1RxCount.ControlIDString = "P2ToP1RxCount";
         this.m_lblP2ToP1RxCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblP2ToP1RxCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.m_lblP2ToP1RxCount.ForeColor = System.Drawing.Color.White;
         this.m_lblP2ToP1RxCount.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.P2_P1_White;
         this.m_lblP2ToP1RxCount.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.m_lblP2ToP1RxCount.Location = new System.Drawing.Point(389, 5);
         this.m_lblP2ToP1RxCount.Name = "m_lblP2ToP1RxCount";
         this.m_lblP2ToP1RxCount.Size = new System.Drawing.Size(109, 20);
         this.m_lblP2ToP1RxCount.TabIndex = 185;
         this.m_lblP2ToP1RxCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // m_lblP1ToP2RxCount
         // 
         this.m_lblP1ToP2RxCount.AvsRegistrationName = null;
         this.m_lblP1ToP2RxCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
         this.m_lblP1ToP2RxCount.ControlIDString = "P1ToP2RxCount";
         this.m_lblP1ToP2RxCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblP1ToP2RxCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.m_lblP1ToP2RxCount.ForeColor = System.Drawing.Color.White;
         this.m_lblP1ToP2RxCount.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.P1_P2_White;
         this.m_lblP1ToP2RxCount.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.m_lblP1ToP2RxCount.Location = new System.Drawing.Point(191, 5);
         this.m_lblP1ToP2RxCount.Name = "m_lblP1ToP2RxCount";
         this.m_lblP1ToP2RxCount.Size = new System.Drawing.Size(109, 20);
         this.m_lblP1ToP2RxCount.TabIndex = 186;
         this.m_lblP1ToP2RxCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // m_txtP1ToP2BroadcastRXCount
         // 
         this.m_txtP1ToP2BroadcastRXCount.AvsRegistrationName = null;
         this.m_txtP1ToP2BroadcastRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP1ToP2BroadcastRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2BroadcastRXCount.ControlIDString = "P1ToP2BroadcastTXCount";
         this.m_txtP1ToP2BroadcastRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2BroadcastRXCount.Label = this.m_lblBroadcast;
         this.m_txtP1ToP2BroadcastRXCount.Location = new System.Drawing.Point(191, 47);
         this.m_txtP1ToP2BroadcastRXCount.Multiline = true;
         this.m_txtP1ToP2BroadcastRXCount.Name = "m_txtP1ToP2BroadcastRXCount";
         this.m_txtP1ToP2BroadcastRXCount.ReadOnly = true;
         this.m_txtP1ToP2BroadcastRXCount.Size = new System.Drawing.Size(197, 22);
         this.m_txtP1ToP2BroadcastRXCount.TabIndex = 191;
         this.m_txtP1ToP2BroadcastRXCount.TabStop = false;
         this.m_txtP1ToP2BroadcastRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2BroadcastRXCount.TextInputManager = null;
         // 
         // m_lblBroadcast
         // 
         this.m_lblBroadcast.AvsRegistrationName = null;
         this.m_lblBroadcast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_lblBroadcast.ControlIDString = "Broadcast";
         this.m_lblBroadcast.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblBroadcast.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblBroadcast.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblBroadcast.Location = new System.Drawing.Point(10, 47);
         this.m_lblBroadcast.Name = "m_lblBroadcast";
         this.m_lblBroadcast.Size = new System.Drawing.Size(180, 22);
         this.m_lblBroadcast.TabIndex = 197;
         this.m_lblBroadcast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_lblTotal
         // 
         this.m_lblTotal.AvsRegistrationName = null;
         this.m_lblTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_lblTotal.ControlIDString = "Total";
         this.m_lblTotal.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblTotal.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblTotal.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblTotal.Location = new System.Drawing.Point(10, 113);
         this.m_lblTotal.Name = "m_lblTotal";
         this.m_lblTotal.Size = new System.Drawing.Size(180, 22);
         this.m_lblTotal.TabIndex = 199;
         this.m_lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_txtP1ToP2MulticastRXCount
         // 
         this.m_txtP1ToP2MulticastRXCount.AvsRegistrationName = null;
         this.m_txtP1ToP2MulticastRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP1ToP2MulticastRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2MulticastRXCount.ControlIDString = "P1ToP2MulticastTXCount";
         this.m_txtP1ToP2MulticastRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2MulticastRXCount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
         this.m_txtP1ToP2MulticastRXCount.Label = this.m_lblMulticast;
         this.m_txtP1ToP2MulticastRXCount.Location = new System.Drawing.Point(191, 25);
         this.m_txtP1ToP2MulticastRXCount.Multiline = true;
         this.m_txtP1ToP2MulticastRXCount.Name = "m_txtP1ToP2MulticastRXCount";
         this.m_txtP1ToP2MulticastRXCount.ReadOnly = true;
         this.m_txtP1ToP2MulticastRXCount.Size = new System.Drawing.Size(197, 22);
         this.m_txtP1ToP2MulticastRXCount.TabIndex = 187;
         this.m_txtP1ToP2MulticastRXCount.TabStop = false;
         this.m_txtP1ToP2MulticastRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2MulticastRXCount.TextInputManager = null;
         // 
         // m_lblMulticast
         // 
         this.m_lblMulticast.AvsRegistrationName = null;
         this.m_lblMulticast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_lblMulticast.ControlIDString = "Multicast";
         this.m_lblMulticast.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblMulticast.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblMulticast.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblMulticast.Location = new System.Drawing.Point(10, 25);
         this.m_lblMulticast.Name = "m_lblMulticast";
         this.m_lblMulticast.Size = new System.Drawing.Size(180, 22);
         this.m_lblMulticast.TabIndex = 201;
         this.m_lblMulticast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_lblNonUnicast
         // 
         this.m_lblNonUnicast.AvsRegistrationName = null;
         this.m_lblNonUnicast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_lblNonUnicast.ControlIDString = "NonUnicast";
         this.m_lblNonUnicast.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblNonUnicast.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblNonUnicast.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblNonUnicast.Location = new System.Drawing.Point(10, 91);
         this.m_lblNonUnicast.Name = "m_lblNonUnicast";
         this.m_lblNonUnicast.Size = new System.Drawing.Size(180, 22);
         this.m_lblNonUnicast.TabIndex = 198;
         this.m_lblNonUnicast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_txtP1ToP2NonUnicastRXCount
         // 
         this.m_txtP1ToP2NonUnicastRXCount.AvsRegistrationName = null;
         this.m_txtP1ToP2NonUnicastRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP1ToP2NonUnicastRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2NonUnicastRXCount.ControlIDString = "P1ToP2NUnicastTXCount";
         this.m_txtP1ToP2NonUnicastRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2NonUnicastRXCount.Label = this.m_lblNonUnicast;
         this.m_txtP1ToP2NonUnicastRXCount.Location = new System.Drawing.Point(191, 91);
         this.m_txtP1ToP2NonUnicastRXCount.Multiline = true;
         this.m_txtP1ToP2NonUnicastRXCount.Name = "m_txtP1ToP2NonUnicastRXCount";
         this.m_txtP1ToP2NonUnicastRXCount.ReadOnly = true;
         this.m_txtP1ToP2NonUnicastRXCount.Size = new System.Drawing.Size(197, 22);
         this.m_txtP1ToP2NonUnicastRXCount.TabIndex = 188;
         this.m_txtP1ToP2NonUnicastRXCount.TabStop = false;
         this.m_txtP1ToP2NonUnicastRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2NonUnicastRXCount.TextInputManager = null;
         // 
         // m_txtP1ToP2TotalRXCount
         // 
         this.m_txtP1ToP2TotalRXCount.AvsRegistrationName = null;
         this.m_txtP1ToP2TotalRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP1ToP2TotalRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2TotalRXCount.ControlIDString = "P1ToP2TotalTXCount";
         this.m_txtP1ToP2TotalRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2TotalRXCount.Label = this.m_lblTotal;
         this.m_txtP1ToP2TotalRXCount.Location = new System.Drawing.Point(191, 113);
         this.m_txtP1ToP2TotalRXCount.Multiline = true;
         this.m_txtP1ToP2TotalRXCount.Name = "m_txtP1ToP2TotalRXCount";
         this.m_txtP1ToP2TotalRXCount.ReadOnly = true;
         this.m_txtP1ToP2TotalRXCount.Size = new System.Drawing.Size(197, 22);
         this.m_txtP1ToP2TotalRXCount.TabIndex = 189;
         this.m_txtP1ToP2TotalRXCount.TabStop = false;
         this.m_txtP1ToP2TotalRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2TotalRXCount.TextInputManager = null;
         // 
         // m_txtP1ToP2UnicastRXCount
         // 
         this.m_txtP1ToP2UnicastRXCount.AvsRegistrationName = null;
         this.m_txtP1ToP2UnicastRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP1ToP2UnicastRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP1ToP2UnicastRXCount.ControlIDString = "P1ToP2UnicastTXCount";
         this.m_txtP1ToP2UnicastRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP1ToP2UnicastRXCount.Label = this.m_lblUnicast;
         this.m_txtP1ToP2UnicastRXCount.Location = new System.Drawing.Point(191, 69);
         this.m_txtP1ToP2UnicastRXCount.Multiline = true;
         this.m_txtP1ToP2UnicastRXCount.Name = "m_txtP1ToP2UnicastRXCount";
         this.m_txtP1ToP2UnicastRXCount.ReadOnly = true;
         this.m_txtP1ToP2UnicastRXCount.Size = new System.Drawing.Size(197, 22);
         this.m_txtP1ToP2UnicastRXCount.TabIndex = 190;
         this.m_txtP1ToP2UnicastRXCount.TabStop = false;
         this.m_txtP1ToP2UnicastRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP1ToP2UnicastRXCount.TextInputManager = null;
         // 
         // m_lblUnicast
         // 
         this.m_lblUnicast.AvsRegistrationName = null;
         this.m_lblUnicast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_lblUnicast.ControlIDString = "Unicast";
         this.m_lblUnicast.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblUnicast.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblUnicast.ForeColor = System.Drawing.SystemColors.ControlText;
         this.m_lblUnicast.Location = new System.Drawing.Point(10, 69);
         this.m_lblUnicast.Name = "m_lblUnicast";
         this.m_lblUnicast.Size = new System.Drawing.Size(180, 22);
         this.m_lblUnicast.TabIndex = 200;
         this.m_lblUnicast.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_txtP2ToP1BroadcastRXCount
         // 
         this.m_txtP2ToP1BroadcastRXCount.AvsRegistrationName = null;
         this.m_txtP2ToP1BroadcastRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP2ToP1BroadcastRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1BroadcastRXCount.ControlIDString = "P2ToP1BroadcastRXCount";
         this.m_txtP2ToP1BroadcastRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1BroadcastRXCount.Label = this.m_lblBroadcast;
         this.m_txtP2ToP1BroadcastRXCount.Location = new System.Drawing.Point(389, 47);
         this.m_txtP2ToP1BroadcastRXCount.Multiline = true;
         this.m_txtP2ToP1BroadcastRXCount.Name = "m_txtP2ToP1BroadcastRXCount";
         this.m_txtP2ToP1BroadcastRXCount.ReadOnly = true;
         this.m_txtP2ToP1BroadcastRXCount.Size = new System.Drawing.Size(197, 22);
         this.m_txtP2ToP1BroadcastRXCount.TabIndex = 192;
         this.m_txtP2ToP1BroadcastRXCount.TabStop = false;
         this.m_txtP2ToP1BroadcastRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1BroadcastRXCount.TextInputManager = null;
         // 
         // m_txtP2ToP1UnicastRXCount
         // 
         this.m_txtP2ToP1UnicastRXCount.AvsRegistrationName = null;
         this.m_txtP2ToP1UnicastRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP2ToP1UnicastRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1UnicastRXCount.ControlIDString = "P2ToP1UnicastRXCount";
         this.m_txtP2ToP1UnicastRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1UnicastRXCount.Label = this.m_lblUnicast;
         this.m_txtP2ToP1UnicastRXCount.Location = new System.Drawing.Point(389, 69);
         this.m_txtP2ToP1UnicastRXCount.Multiline = true;
         this.m_txtP2ToP1UnicastRXCount.Name = "m_txtP2ToP1UnicastRXCount";
         this.m_txtP2ToP1UnicastRXCount.ReadOnly = true;
         this.m_txtP2ToP1UnicastRXCount.Size = new System.Drawing.Size(197, 22);
         this.m_txtP2ToP1UnicastRXCount.TabIndex = 196;
         this.m_txtP2ToP1UnicastRXCount.TabStop = false;
         this.m_txtP2ToP1UnicastRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1UnicastRXCount.TextInputManager = null;
         // 
         // m_txtP2ToP1MulticastRXCount
         // 
         this.m_txtP2ToP1MulticastRXCount.AvsRegistrationName = null;
         this.m_txtP2ToP1MulticastRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP2ToP1MulticastRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1MulticastRXCount.ControlIDString = "MulticastRXCount";
         this.m_txtP2ToP1MulticastRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1MulticastRXCount.Label = this.m_lblMulticast;
         this.m_txtP2ToP1MulticastRXCount.Location = new System.Drawing.Point(389, 25);
         this.m_txtP2ToP1MulticastRXCount.Multiline = true;
         this.m_txtP2ToP1MulticastRXCount.Name = "m_txtP2ToP1MulticastRXCount";
         this.m_txtP2ToP1MulticastRXCount.ReadOnly = true;
         this.m_txtP2ToP1MulticastRXCount.Size = new System.Drawing.Size(197, 22);
         this.m_txtP2ToP1MulticastRXCount.TabIndex = 193;
         this.m_txtP2ToP1MulticastRXCount.TabStop = false;
         this.m_txtP2ToP1MulticastRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1MulticastRXCount.TextInputManager = null;
         // 
         // m_txtP2ToP1TotalRXCount
         // 
         this.m_txtP2ToP1TotalRXCount.AvsRegistrationName = null;
         this.m_txtP2ToP1TotalRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP2ToP1TotalRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1TotalRXCount.ControlIDString = "P2ToP1TotalRXCount";
         this.m_txtP2ToP1TotalRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1TotalRXCount.Label = this.m_lblTotal;
         this.m_txtP2ToP1TotalRXCount.Location = new System.Drawing.Point(389, 113);
         this.m_txtP2ToP1TotalRXCount.Multiline = true;
         this.m_txtP2ToP1TotalRXCount.Name = "m_txtP2ToP1TotalRXCount";
         this.m_txtP2ToP1TotalRXCount.ReadOnly = true;
         this.m_txtP2ToP1TotalRXCount.Size = new System.Drawing.Size(197, 22);
         this.m_txtP2ToP1TotalRXCount.TabIndex = 195;
         this.m_txtP2ToP1TotalRXCount.TabStop = false;
         this.m_txtP2ToP1TotalRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1TotalRXCount.TextInputManager = null;
         // 
         // m_txtP2ToP1NonUnicastRXCount
         // 
         this.m_txtP2ToP1NonUnicastRXCount.AvsRegistrationName = null;
         this.m_txtP2ToP1NonUnicastRXCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP2ToP1NonUnicastRXCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1NonUnicastRXCount.ControlIDString = "P2ToP1NUnicastRXCount";
         this.m_txtP2ToP1NonUnicastRXCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1NonUnicastRXCount.Label = this.m_lblNonUnicast;
         this.m_txtP2ToP1NonUnicastRXCount.Location = new System.Drawing.Point(389, 91);
         this.m_txtP2ToP1NonUnicastRXCount.Multiline = true;
         this.m_txtP2ToP1NonUnicastRXCount.Name = "m_txtP2ToP1NonUnicastRXCount";
         this.m_txtP2ToP1NonUnicastRXCount.ReadOnly = true;
         this.m_txtP2ToP1NonUnicastRXCount.Size = new System.Drawing.Size(197, 22);
         this.m_txtP2ToP1NonUnicastRXCount.TabIndex = 194;
         this.m_txtP2ToP1NonUnicastRXCount.TabStop = false;
         this.m_txtP2ToP1NonUnicastRXCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1NonUnicastRXCount.TextInputManager = null;
         // 
         // m_txtP2ToP11024to1518Perc
         // 
         this.m_txtP2ToP11024to1518Perc.AvsRegistrationName = null;
         this.m_txtP2ToP11024to1518Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP2ToP11024to1518Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP11024to1518Perc.ControlIDString = "P2ToP11024to1518Perc";
         this.m_txtP2ToP11024to1518Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP11024to1518Perc.Label = null;
         this.m_txtP2ToP11024to1518Perc.Location = new System.Drawing.Point(489, 290);
         this.m_txtP2ToP11024to1518Perc.Multiline = true;
         this.m_txtP2ToP11024to1518Perc.Name = "m_txtP2ToP11024to1518Perc";
         this.m_txtP2ToP11024to1518Perc.ReadOnly = true;
         this.m_txtP2ToP11024to1518Perc.Size = new System.Drawing.Size(96, 22);
         this.m_txtP2ToP11024to1518Perc.TabIndex = 220;
         this.m_txtP2ToP11024to1518Perc.TabStop = false;
         this.m_txtP2ToP11024to1518Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP11024to1518Perc.TextInputManager = null;
         // 
         // m_txtP2ToP1128to255Perc
         // 
         this.m_txtP2ToP1128to255Perc.AvsRegistrationName = null;
         this.m_txtP2ToP1128to255Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP2ToP1128to255Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1128to255Perc.ControlIDString = "P2ToP1128to255Perc";
         this.m_txtP2ToP1128to255Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1128to255Perc.Label = null;
         this.m_txtP2ToP1128to255Perc.Location = new System.Drawing.Point(489, 225);
         this.m_txtP2ToP1128to255Perc.Multiline = true;
         this.m_txtP2ToP1128to255Perc.Name = "m_txtP2ToP1128to255Perc";
         this.m_txtP2ToP1128to255Perc.ReadOnly = true;
         this.m_txtP2ToP1128to255Perc.Size = new System.Drawing.Size(96, 22);
         this.m_txtP2ToP1128to255Perc.TabIndex = 219;
         this.m_txtP2ToP1128to255Perc.TabStop = false;
         this.m_txtP2ToP1128to255Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1128to255Perc.TextInputManager = null;
         // 
         // m_txtP2ToP1256to511Perc
         // 
         this.m_txtP2ToP1256to511Perc.AvsRegistrationName = null;
         this.m_txtP2ToP1256to511Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP2ToP1256to511Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1256to511Perc.ControlIDString = "P2ToP1256to511Perc";
         this.m_txtP2ToP1256to511Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1256to511Perc.Label = null;
         this.m_txtP2ToP1256to511Perc.Location = new System.Drawing.Point(489, 247);
         this.m_txtP2ToP1256to511Perc.Multiline = true;
         this.m_txtP2ToP1256to511Perc.Name = "m_txtP2ToP1256to511Perc";
         this.m_txtP2ToP1256to511Perc.ReadOnly = true;
         this.m_txtP2ToP1256to511Perc.Size = new System.Drawing.Size(96, 22);
         this.m_txtP2ToP1256to511Perc.TabIndex = 218;
         this.m_txtP2ToP1256to511Perc.TabStop = false;
         this.m_txtP2ToP1256to511Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1256to511Perc.TextInputManager = null;
         // 
         // m_txtP2ToP1512to1023Perc
         // 
         this.m_txtP2ToP1512to1023Perc.AvsRegistrationName = null;
         this.m_txtP2ToP1512to1023Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP2ToP1512to1023Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1512to1023Perc.ControlIDString = "P2ToP1512to1023Perc";
         this.m_txtP2ToP1512to1023Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1512to1023Perc.Label = null;
         this.m_txtP2ToP1512to1023Perc.Location = new System.Drawing.Point(488, 269);
         this.m_txtP2ToP1512to1023Perc.Multiline = true;
         this.m_txtP2ToP1512to1023Perc.Name = "m_txtP2ToP1512to1023Perc";
         this.m_txtP2ToP1512to1023Perc.ReadOnly = true;
         this.m_txtP2ToP1512to1023Perc.Size = new System.Drawing.Size(96, 22);
         this.m_txtP2ToP1512to1023Perc.TabIndex = 217;
         this.m_txtP2ToP1512to1023Perc.TabStop = false;
         this.m_txtP2ToP1512to1023Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1512to1023Perc.TextInputManager = null;
         // 
         // m_txtP2ToP1Equals64Perc
         // 
         this.m_txtP2ToP1Equals64Perc.AvsRegistrationName = null;
         this.m_txtP2ToP1Equals64Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP2ToP1Equals64Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1Equals64Perc.ControlIDString = "P2ToP1Equals64Perc";
         this.m_txtP2ToP1Equals64Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1Equals64Perc.Label = null;
         this.m_txtP2ToP1Equals64Perc.Location = new System.Drawing.Point(489, 181);
         this.m_txtP2ToP1Equals64Perc.Multiline = true;
         this.m_txtP2ToP1Equals64Perc.Name = "m_txtP2ToP1Equals64Perc";
         this.m_txtP2ToP1Equals64Perc.ReadOnly = true;
         this.m_txtP2ToP1Equals64Perc.Size = new System.Drawing.Size(96, 22);
         this.m_txtP2ToP1Equals64Perc.TabIndex = 216;
         this.m_txtP2ToP1Equals64Perc.TabStop = false;
         this.m_txtP2ToP1Equals64Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1Equals64Perc.TextInputManager = null;
         // 
         // m_txtP2ToP165to127Perc
         // 
         this.m_txtP2ToP165to127Perc.AvsRegistrationName = null;
         this.m_txtP2ToP165to127Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP2ToP165to127Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP165to127Perc.ControlIDString = "P2ToP165to127Perc";
         this.m_txtP2ToP165to127Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP165to127Perc.Label = null;
         this.m_txtP2ToP165to127Perc.Location = new System.Drawing.Point(489, 203);
         this.m_txtP2ToP165to127Perc.Multiline = true;
         this.m_txtP2ToP165to127Perc.Name = "m_txtP2ToP165to127Perc";
         this.m_txtP2ToP165to127Perc.ReadOnly = true;
         this.m_txtP2ToP165to127Perc.Size = new System.Drawing.Size(96, 22);
         this.m_txtP2ToP165to127Perc.TabIndex = 215;
         this.m_txtP2ToP165to127Perc.TabStop = false;
         this.m_txtP2ToP165to127Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP165to127Perc.TextInputManager = null;
         // 
         // m_txtP2ToP1GT1518Perc
         // 
         this.m_txtP2ToP1GT1518Perc.AvsRegistrationName = null;
         this.m_txtP2ToP1GT1518Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP2ToP1GT1518Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1GT1518Perc.ControlIDString = "P2ToP1GT1518Perc";
         this.m_txtP2ToP1GT1518Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1GT1518Perc.Label = null;
         this.m_txtP2ToP1GT1518Perc.Location = new System.Drawing.Point(489, 312);
         this.m_txtP2ToP1GT1518Perc.Multiline = true;
         this.m_txtP2ToP1GT1518Perc.Name = "m_txtP2ToP1GT1518Perc";
         this.m_txtP2ToP1GT1518Perc.ReadOnly = true;
         this.m_txtP2ToP1GT1518Perc.Size = new System.Drawing.Size(96, 22);
         this.m_txtP2ToP1GT1518Perc.TabIndex = 214;
         this.m_txtP2ToP1GT1518Perc.TabStop = false;
         this.m_txtP2ToP1GT1518Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1GT1518Perc.TextInputManager = null;
         // 
         // m_txtP2ToP1LT64Perc
         // 
         this.m_txtP2ToP1LT64Perc.AvsRegistrationName = null;
         this.m_txtP2ToP1LT64Perc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP2ToP1LT64Perc.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1LT64Perc.ControlIDString = "P2ToP1LT64Perc";
         this.m_txtP2ToP1LT64Perc.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1LT64Perc.Label = null;
         this.m_txtP2ToP1LT64Perc.Location = new System.Drawing.Point(489, 159);
         this.m_txtP2ToP1LT64Perc.Multiline = true;
         this.m_txtP2ToP1LT64Perc.Name = "m_txtP2ToP1LT64Perc";
         this.m_txtP2ToP1LT64Perc.ReadOnly = true;
         this.m_txtP2ToP1LT64Perc.Size = new System.Drawing.Size(96, 22);
         this.m_txtP2ToP1LT64Perc.TabIndex = 213;
         this.m_txtP2ToP1LT64Perc.TabStop = false;
         this.m_txtP2ToP1LT64Perc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1LT64Perc.TextInputManager = null;
         // 
         // m_lblP2ToP1FrameRxCount
         // 
         this.m_lblP2ToP1FrameRxCount.AvsRegistrationName = null;
         this.m_lblP2ToP1FrameRxCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
         this.m_lblP2ToP1FrameRxCount.ControlIDString = "P2ToP1FrameRxCount";
         this.m_lblP2ToP1FrameRxCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblP2ToP1FrameRxCount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.m_lblP2ToP1FrameRxCount.ForeColor = System.Drawing.Color.White;
         this.m_lblP2ToP1FrameRxCount.Image = global::Ralsanex.Protocol.A300.Ethernet.Properties.Resources.P2_P1_White;
         this.m_lblP2ToP1FrameRxCount.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.m_lblP2ToP1FrameRxCount.Location = new System.Drawing.Point(389, 139);
         this.m_lblP2ToP1FrameRxCount.Name = "m_lblP2ToP1FrameRxCount";
         this.m_lblP2ToP1FrameRxCount.Size = new System.Drawing.Size(109, 20);
         this.m_lblP2ToP1FrameRxCount.TabIndex = 202;
         this.m_lblP2ToP1FrameRxCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         // 
         // m_txtP2ToP1TotalFrameSizeCount
         // 
         this.m_txtP2ToP1TotalFrameSizeCount.AvsRegistrationName = null;
         this.m_txtP2ToP1TotalFrameSizeCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP2ToP1TotalFrameSizeCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1TotalFrameSizeCount.ControlIDString = "P2ToP1TotalFrameSizeCount";
         this.m_txtP2ToP1TotalFrameSizeCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1TotalFrameSizeCount.Label = this.m_lblFrameSizeTotal;
         this.m_txtP2ToP1TotalFrameSizeCount.Location = new System.Drawing.Point(389, 334);
         this.m_txtP2ToP1TotalFrameSizeCount.Multiline = true;
         this.m_txtP2ToP1TotalFrameSizeCount.Name = "m_txtP2ToP1TotalFrameSizeCount";
         this.m_txtP2ToP1TotalFrameSizeCount.ReadOnly = true;
         this.m_txtP2ToP1TotalFrameSizeCount.Size = new System.Drawing.Size(99, 22);
         this.m_txtP2ToP1TotalFrameSizeCount.TabIndex = 211;
         this.m_txtP2ToP1TotalFrameSizeCount.TabStop = false;
         this.m_txtP2ToP1TotalFrameSizeCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1TotalFrameSizeCount.TextInputManager = null;
         // 
         // m_txtP2ToP11024to1518Count
         // 
         this.m_txtP2ToP11024to1518Count.AvsRegistrationName = null;
         this.m_txtP2ToP11024to1518Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP2ToP11024to1518Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP11024to1518Count.ControlIDString = "P2ToP11024to1518Count";
         this.m_txtP2ToP11024to1518Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP11024to1518Count.Label = this.m_lblFrameSize1024to1518;
         this.m_txtP2ToP11024to1518Count.Location = new System.Drawing.Point(390, 290);
         this.m_txtP2ToP11024to1518Count.Multiline = true;
         this.m_txtP2ToP11024to1518Count.Name = "m_txtP2ToP11024to1518Count";
         this.m_txtP2ToP11024to1518Count.ReadOnly = true;
         this.m_txtP2ToP11024to1518Count.Size = new System.Drawing.Size(98, 22);
         this.m_txtP2ToP11024to1518Count.TabIndex = 203;
         this.m_txtP2ToP11024to1518Count.TabStop = false;
         this.m_txtP2ToP11024to1518Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP11024to1518Count.TextInputManager = null;
         // 
         // m_txtP2ToP1LT64Count
         // 
         this.m_txtP2ToP1LT64Count.AvsRegistrationName = null;
         this.m_txtP2ToP1LT64Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP2ToP1LT64Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1LT64Count.ControlIDString = "P2ToP1LT64Count";
         this.m_txtP2ToP1LT64Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1LT64Count.Label = this.m_lblFrameSizeLess64;
         this.m_txtP2ToP1LT64Count.Location = new System.Drawing.Point(390, 159);
         this.m_txtP2ToP1LT64Count.Multiline = true;
         this.m_txtP2ToP1LT64Count.Name = "m_txtP2ToP1LT64Count";
         this.m_txtP2ToP1LT64Count.ReadOnly = true;
         this.m_txtP2ToP1LT64Count.Size = new System.Drawing.Size(98, 22);
         this.m_txtP2ToP1LT64Count.TabIndex = 210;
         this.m_txtP2ToP1LT64Count.TabStop = false;
         this.m_txtP2ToP1LT64Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1LT64Count.TextInputManager = null;
         // 
         // m_txtP2ToP1128to255Count
         // 
         this.m_txtP2ToP1128to255Count.AvsRegistrationName = null;
         this.m_txtP2ToP1128to255Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP2ToP1128to255Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1128to255Count.ControlIDString = "P2ToP1128to255Count";
         this.m_txtP2ToP1128to255Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1128to255Count.Label = this.m_lblFrameSize128to255;
         this.m_txtP2ToP1128to255Count.Location = new System.Drawing.Point(390, 225);
         this.m_txtP2ToP1128to255Count.Multiline = true;
         this.m_txtP2ToP1128to255Count.Name = "m_txtP2ToP1128to255Count";
         this.m_txtP2ToP1128to255Count.ReadOnly = true;
         this.m_txtP2ToP1128to255Count.Size = new System.Drawing.Size(98, 22);
         this.m_txtP2ToP1128to255Count.TabIndex = 204;
         this.m_txtP2ToP1128to255Count.TabStop = false;
         this.m_txtP2ToP1128to255Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1128to255Count.TextInputManager = null;
         // 
         // m_txtP2ToP1GT1518Count
         // 
         this.m_txtP2ToP1GT1518Count.AvsRegistrationName = null;
         this.m_txtP2ToP1GT1518Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP2ToP1GT1518Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1GT1518Count.ControlIDString = "P2ToP1GT1518Count";
         this.m_txtP2ToP1GT1518Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1GT1518Count.Label = this.m_lblFrameSizeGreater1518;
         this.m_txtP2ToP1GT1518Count.Location = new System.Drawing.Point(390, 312);
         this.m_txtP2ToP1GT1518Count.Multiline = true;
         this.m_txtP2ToP1GT1518Count.Name = "m_txtP2ToP1GT1518Count";
         this.m_txtP2ToP1GT1518Count.ReadOnly = true;
         this.m_txtP2ToP1GT1518Count.Size = new System.Drawing.Size(98, 22);
         this.m_txtP2ToP1GT1518Count.TabIndex = 209;
         this.m_txtP2ToP1GT1518Count.TabStop = false;
         this.m_txtP2ToP1GT1518Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1GT1518Count.TextInputManager = null;
         // 
         // m_txtP2ToP1256to511Count
         // 
         this.m_txtP2ToP1256to511Count.AvsRegistrationName = null;
         this.m_txtP2ToP1256to511Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP2ToP1256to511Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1256to511Count.ControlIDString = "P2ToP1256to511Count";
         this.m_txtP2ToP1256to511Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1256to511Count.Label = this.m_lblFrameSize256to511;
         this.m_txtP2ToP1256to511Count.Location = new System.Drawing.Point(390, 247);
         this.m_txtP2ToP1256to511Count.Multiline = true;
         this.m_txtP2ToP1256to511Count.Name = "m_txtP2ToP1256to511Count";
         this.m_txtP2ToP1256to511Count.ReadOnly = true;
         this.m_txtP2ToP1256to511Count.Size = new System.Drawing.Size(98, 22);
         this.m_txtP2ToP1256to511Count.TabIndex = 205;
         this.m_txtP2ToP1256to511Count.TabStop = false;
         this.m_txtP2ToP1256to511Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1256to511Count.TextInputManager = null;
         // 
         // m_txtP2ToP165to127Count
         // 
         this.m_txtP2ToP165to127Count.AvsRegistrationName = null;
         this.m_txtP2ToP165to127Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
         this.m_txtP2ToP165to127Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP165to127Count.ControlIDString = "P2ToP165to127Count";
         this.m_txtP2ToP165to127Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP165to127Count.Label = this.m_lblFrameSize65to127;
         this.m_txtP2ToP165to127Count.Location = new System.Drawing.Point(390, 203);
         this.m_txtP2ToP165to127Count.Multiline = true;
         this.m_txtP2ToP165to127Count.Name = "m_txtP2ToP165to127Count";
         this.m_txtP2ToP165to127Count.ReadOnly = true;
         this.m_txtP2ToP165to127Count.Size = new System.Drawing.Size(98, 22);
         this.m_txtP2ToP165to127Count.TabIndex = 208;
         this.m_txtP2ToP165to127Count.TabStop = false;
         this.m_txtP2ToP165to127Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP165to127Count.TextInputManager = null;
         // 
         // m_txtP2ToP1512to1023Count
         // 
         this.m_txtP2ToP1512to1023Count.AvsRegistrationName = null;
         this.m_txtP2ToP1512to1023Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP2ToP1512to1023Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1512to1023Count.ControlIDString = "P2ToP1512to1023Count";
         this.m_txtP2ToP1512to1023Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1512to1023Count.Label = this.m_lblFrameSize512to1023;
         this.m_txtP2ToP1512to1023Count.Location = new System.Drawing.Point(390, 269);
         this.m_txtP2ToP1512to1023Count.Multiline = true;
         this.m_txtP2ToP1512to1023Count.Name = "m_txtP2ToP1512to1023Count";
         this.m_txtP2ToP1512to1023Count.ReadOnly = true;
         this.m_txtP2ToP1512to1023Count.Size = new System.Drawing.Size(98, 22);
         this.m_txtP2ToP1512to1023Count.TabIndex = 206;
         this.m_txtP2ToP1512to1023Count.TabStop = false;
         this.m_txtP2ToP1512to1023Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1512to1023Count.TextInputManager = null;
         // 
         // m_txtP2ToP1Equals64Count
         // 
         this.m_txtP2ToP1Equals64Count.AvsRegistrationName = null;
         this.m_txtP2ToP1Equals64Count.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.m_txtP2ToP1Equals64Count.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.m_txtP2ToP1Equals64Count.ControlIDString = "P2ToP1Equals64Count";
         this.m_txtP2ToP1Equals64Count.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_txtP2ToP1Equals64Count.Label = this.m_lblFrameSize64;
         this.m_txtP2ToP1Equals64Count.Location = new System.Drawing.Point(390, 181);
         this.m_txtP2ToP1Equals64Count.Multiline = true;
         this.m_txtP2ToP1Equals64Count.Name = "m_txtP2ToP1Equals64Count";
         this.m_txtP2ToP1Equals64Count.ReadOnly = true;
         this.m_txtP2ToP1Equals64Count.Size = new System.Drawing.Size(98, 22);
         this.m_txtP2ToP1Equals64Count.TabIndex = 207;
         this.m_txtP2ToP1Equals64Count.TabStop = false;
         this.m_txtP2ToP1Equals64Count.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         this.m_txtP2ToP1Equals64Count.TextInputManager = null;
         // 
         // m_lblFrameType
         // 
         this.m_lblFrameType.AvsRegistrationName = null;
         this.m_lblFrameType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
         this.m_lblFrameType.ControlIDString = "FrameType";
         this.m_lblFrameType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblFrameType.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblFrameType.ForeColor = System.Drawing.Color.White;
         this.m_lblFrameType.Location = new System.Drawing.Point(10, 5);
         this.m_lblFrameType.Name = "m_lblFrameType";
         this.m_lblFrameType.Size = new System.Drawing.Size(180, 20);
         this.m_lblFrameType.TabIndex = 223;
         this.m_lblFrameType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_lblFrameSize
         // 
         this.m_lblFrameSize.AvsRegistrationName = null;
         this.m_lblFrameSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
         this.m_lblFrameSize.ControlIDString = "FrameSize";
         this.m_lblFrameSize.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblFrameSize.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblFrameSize.ForeColor = System.Drawing.Color.White;
         this.m_lblFrameSize.Location = new System.Drawing.Point(9, 139);
         this.m_lblFrameSize.Name = "m_lblFrameSize";
         this.m_lblFrameSize.Size = new System.Drawing.Size(180, 20);
         this.m_lblFrameSize.TabIndex = 224;
         this.m_lblFrameSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_lblP1ToP2FrameRxLabelCount
         // 
         this.m_lblP1ToP2FrameRxLabelCount.AvsRegistrationName = null;
         this.m_lblP1ToP2FrameRxLabelCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
         this.m_lblP1ToP2FrameRxLabelCount.ControlIDString = "P1ToP2FrameRxLabelCount";
         this.m_lblP1ToP2FrameRxLabelCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblP1ToP2FrameRxLabelCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblP1ToP2FrameRxLabelCount.ForeColor = System.Drawing.Color.White;
         this.m_lblP1ToP2FrameRxLabelCount.Location = new System.Drawing.Point(298, 139);
         this.m_lblP1ToP2FrameRxLabelCount.Name = "m_lblP1ToP2FrameRxLabelCount";
         this.m_lblP1ToP2FrameRxLabelCount.Size = new System.Drawing.Size(90, 20);
         this.m_lblP1ToP2FrameRxLabelCount.TabIndex = 225;
         this.m_lblP1ToP2FrameRxLabelCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_lblP1ToP2RxLabelCount
         // 
         this.m_lblP1ToP2RxLabelCount.AvsRegistrationName = null;
         this.m_lblP1ToP2RxLabelCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
         this.m_lblP1ToP2RxLabelCount.ControlIDString = "P1ToP2RxLabelCount";
         this.m_lblP1ToP2RxLabelCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblP1ToP2RxLabelCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblP1ToP2RxLabelCount.ForeColor = System.Drawing.Color.White;
         this.m_lblP1ToP2RxLabelCount.Location = new System.Drawing.Point(298, 5);
         this.m_lblP1ToP2RxLabelCount.Name = "m_lblP1ToP2RxLabelCount";
         this.m_lblP1ToP2RxLabelCount.Size = new System.Drawing.Size(90, 20);
         this.m_lblP1ToP2RxLabelCount.TabIndex = 226;
         this.m_lblP1ToP2RxLabelCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_lblP2ToP1FrameRxLabelCount
         // 
         this.m_lblP2ToP1FrameRxLabelCount.AvsRegistrationName = null;
         this.m_lblP2ToP1FrameRxLabelCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
         this.m_lblP2ToP1FrameRxLabelCount.ControlIDString = "P2ToP1FrameRxLabelCount";
         this.m_lblP2ToP1FrameRxLabelCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblP2ToP1FrameRxLabelCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblP2ToP1FrameRxLabelCount.ForeColor = System.Drawing.Color.White;
         this.m_lblP2ToP1FrameRxLabelCount.Location = new System.Drawing.Point(495, 139);
         this.m_lblP2ToP1FrameRxLabelCount.Name = "m_lblP2ToP1FrameRxLabelCount";
         this.m_lblP2ToP1FrameRxLabelCount.Size = new System.Drawing.Size(90, 20);
         this.m_lblP2ToP1FrameRxLabelCount.TabIndex = 227;
         this.m_lblP2ToP1FrameRxLabelCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_lblP2ToP1RxLabelCount
         // 
         this.m_lblP2ToP1RxLabelCount.AvsRegistrationName = null;
         this.m_lblP2ToP1RxLabelCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(57)))), ((int)(((byte)(132)))));
         this.m_lblP2ToP1RxLabelCount.ControlIDString = "P2ToP1RxLabelCount";
         this.m_lblP2ToP1RxLabelCount.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
         this.m_lblP2ToP1RxLabelCount.Font = new System.Drawing.Font("Tahoma", 9.25F);
         this.m_lblP2ToP1RxLabelCount.ForeColor = System.Drawing.Color.White;
         this.m_lblP2ToP1RxLabelCount.Location = new System.Drawing.Point(496, 5);
         this.m_lblP2ToP1RxLabelCount.Name = "m_lblP2ToP1RxLabelCount";
         this.m_lblP2ToP1RxLabelCount.Size = new System.Drawing.Size(90, 20);
         this.m_lblP2ToP1RxLabelCount.TabIndex = 228;
         this.m_lblP2ToP1RxLabelCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // ThroughModeResultStatistics
         // 
         this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
         this.Controls.Add(this.m_lblP2ToP1RxLabelCount);
         this.Controls.Add(this.m_lblP2ToP1FrameRxLabelCount);
         this.Controls.Add(this.m_lblP1ToP2RxLabelCount);
         this.Controls.Add(this.m_lblP1ToP2FrameRxLabelCount);
         this.Controls.Add(this.m_lblFrameSize);
         this.Controls.Add(this.m_lblFrameType);
         this.Controls.Add(this.m_txtP2ToP11024to1518Perc);
         this.Controls.Add(this.m_txtP2ToP1128to255Perc);
         this.Controls.Add(this.m_txtP2ToP1256to511Perc);
         this.Controls.Add(this.m_txtP2ToP1512to1023Perc);
         this.Controls.Add(this.m_txtP2ToP1Equals64Perc);
         this.Controls.Add(this.m_txtP2ToP165to127Perc);
         this.Controls.Add(this.m_txtP2ToP1GT1518Perc);
         this.Controls.Add(this.m_txtP2ToP1LT64Perc);
         this.Controls.Add(this.m_lblP2ToP1FrameRxCount);
         this.Controls.Add(this.m_txtP2ToP1TotalFrameSizeCount);
         this.Controls.Add(this.m_txtP2ToP11024to1518Count);
         this.Controls.Add(this.m_txtP2ToP1LT64Count);
         this.Controls.Add(this.m_txtP2ToP1128to255Count);
         this.Controls.Add(this.m_txtP2ToP1GT1518Count);
         this.Controls.Add(this.m_txtP2ToP1256to511Count);
         this.Controls.Add(this.m_txtP2ToP165to127Count);
         this.Controls.Add(this.m_txtP2ToP1512to1023Count);
         this.Controls.Add(this.m_txtP2ToP1Equals64Count);
         this.Controls.Add(this.m_lblP2ToP1RxCount);
         this.Controls.Add(this.m_lblP1ToP2RxCount);
         this.Controls.Add(this.m_txtP1ToP2BroadcastRXCount);
         this.Controls.Add(this.m_lblTotal);
         this.Controls.Add(this.m_txtP1ToP2MulticastRXCount);
         this.Controls.Add(this.m_lblNonUnicast);
         this.Controls.Add(this.m_txtP1ToP2NonUnicastRXCount);
         this.Controls.Add(this.m_lblMulticast);
         this.Controls.Add(this.m_txtP1ToP2TotalRXCount);
         this.Controls.Add(this.m_lblBroadcast);
         this.Controls.Add(this.m_txtP1ToP2UnicastRXCount);
         this.Controls.Add(this.m_lblUnicast);
         this.Controls.Add(this.m_txtP2ToP1BroadcastRXCount);
         this.Controls.Add(this.m_txtP2ToP1UnicastRXCount);
         this.Controls.Add(this.m_txtP2ToP1MulticastRXCount);
         this.Controls.Add(this.m_txtP2ToP1TotalRXCount);
         this.Controls.Add(this.m_txtP2ToP1NonUnicastRXCount);
         this.Controls.Add(this.m_lblFrameSize65to127);
         this.Controls.Add(this.m_lblFrameSize1024to1518);
         this.Controls.Add(this.m_txtP1ToP21024to1518Perc);
         this.Controls.Add(this.m_lblFrameSize128to255);
         this.Controls.Add(this.m_txtP1ToP2128to255Perc);
         this.Controls.Add(this.m_lblFrameSize256to511);
         this.Controls.Add(this.m_txtP1ToP2256to511Perc);
         this.Controls.Add(this.m_lblFrameSize512to1023);
         this.Controls.Add(this.m_txtP1ToP2512to1023Perc);
         this.Controls.Add(this.m_lblFrameSize64);
         this.Controls.Add(this.m_txtP1ToP2Equals64Perc);
         this.Controls.Add(this.m_txtP1ToP265to127Perc);
         this.Controls.Add(this.m_lblFrameSizeGreater1518);
         this.Controls.Add(this.m_txtP1ToP2GT1518Perc);
         this.Controls.Add(this.m_lblFrameSizeLess64);
         this.Controls.Add(this.m_txtP1ToP2LT64Perc);
         this.Controls.Add(this.m_lblP1ToP2FrameRxCount);
         this.Controls.Add(this.m_lblFrameSizeTotal);
         this.Controls.Add(this.m_txtP1ToP2TotalFrameSizeCount);
         this.Controls.Add(this.m_txtP1ToP21024to1518Count);
         this.Controls.Add(this.m_txtP1ToP2LT64Count);
         this.Controls.Add(this.m_txtP1ToP2128to255Count);
         this.Controls.Add(this.m_txtP1ToP2GT1518Count);
         this.Controls.Add(this.m_txtP1ToP2256to511Count);
         this.Controls.Add(this.m_txtP1ToP265to127Count);
         this.Controls.Add(this.m_txtP1ToP2512to1023Count);
         this.Controls.Add(this.m_txtP1ToP2Equals64Count);
         this.Name = "ThroughModeResultStatistics";
         this.Size = new System.Drawing.Size(616, 361);
         this.ResumeLayout(false);

      }

      #endregion // Private Methods

      #region Private Fields
      /// <summary>
      /// Source of all port 1 values and of every localized row label through its StringLoader.
      /// Assigned in OnInitializeView and cleared in Dispose.
      /// </summary>
      private MacPort1PageModel m_macPort1PageModel;
      /// <summary>
      /// Source of the port 2 column values. Assigned in OnInitializeView, and its Release call in
      /// Dispose depends on the port 1 field being non-null.
      /// </summary>
      private MacPort2PageModel m_macPort2PageModel;
      /// <summary>
      /// Globalization service resolved from the work context. LoadStrings uses it for the two
      /// section headers.
      /// </summary>
      private IGlobalizationServices m_globalization;
      /// <summary>
      /// Designer container. Dispose disposes it only when it is non-null.
      /// </summary>
      private IContainer components = null;
      /// <summary>
      /// A single formatter instance, constructed with 2, is shared by every percentage box on both
      /// ports through setFrameSize.
      /// </summary>
      private DoubleFormatter m_percentFormatter = new DoubleFormatter(2);
      private A200CompUILabel m_lblFrameSize1024to1518;
      private A200CompUILabel m_lblFrameSize128to255;
      private A200CompUILabel m_lblFrameSize256to511;
      private A200CompUILabel m_lblFrameSize512to1023;
      private A200CompUILabel m_lblFrameSize64;
      private A200CompUILabel m_lblFrameSize65to127;
      private A200CompUILabel m_lblFrameSizeGreater1518;
      private A200CompUILabel m_lblFrameSizeLess64;
      /// <summary>
      /// Column header above the port 1 frame-size block. Automation registers it, but its text is
      /// not set by LoadStrings.
      /// </summary>
      private A200CompUILabel m_lblP1ToP2FrameRxCount;
      private A200CompUILabel m_lblFrameSizeTotal;
      private A200CompUIReadOnlyTextBox m_txtP1ToP21024to1518Count;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2128to255Count;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2256to511Count;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2512to1023Count;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2Equals64Count;
      private A200CompUIReadOnlyTextBox m_txtP1ToP265to127Count;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2GT1518Count;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2LT64Count;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2TotalFrameSizeCount;
      /// <summary>
      /// Percentage boxes have a null Label in InitializeComponent. Their Text is written only by
      /// setFrameSize, and their DisplayState follows the matching count.
      /// </summary>
      private A200CompUIReadOnlyTextBox m_txtP1ToP2LT64Perc;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2GT1518Perc;
      private A200CompUIReadOnlyTextBox m_txtP1ToP265to127Perc;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2Equals64Perc;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2512to1023Perc;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2256to511Perc;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2128to255Perc;
      private A200CompUIReadOnlyTextBox m_txtP1ToP21024to1518Perc;
      /// <summary>
      /// Column header above the port 2 frame-type block. Its image shows the port 2 to port 1
      /// direction.
      /// </summary>
      private A200CompUILabel m_lblP2ToP1RxCount;
      private A200CompUILabel m_lblP1ToP2RxCount;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2BroadcastRXCount;
      /// <summary>
      /// This label is linked as Label by both directions' broadcast boxes. The multicast, unicast,
      /// non-unicast and total labels below are shared in the same way.
      /// </summary>
      private A200CompUILabel m_lblBroadcast;
      private A200CompUILabel m_lblTotal;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2MulticastRXCount;
      private A200CompUILabel m_lblMulticast;
      private A200CompUILabel m_lblNonUnicast;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2NonUnicastRXCount;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2TotalRXCount;
      private A200CompUIReadOnlyTextBox m_txtP1ToP2UnicastRXCount;
      private A200CompUILabel m_lblUnicast;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1BroadcastRXCount;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1UnicastRXCount;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1MulticastRXCount;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1TotalRXCount;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1NonUnicastRXCount;
      private A200CompUIReadOnlyTextBox m_txtP2ToP11024to1518Perc;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1128to255Perc;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1256to511Perc;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1512to1023Perc;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1Equals64Perc;
      private A200CompUIReadOnlyTextBox m_txtP2ToP165to127Perc;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1GT1518Perc;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1LT64Perc;
      /// <summary>
      /// Column header above the port 2 frame-size block. It is registered for automation alongside
      /// the port 2 boxes.
      /// </summary>
      private A200CompUILabel m_lblP2ToP1FrameRxCount;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1TotalFrameSizeCount;
      private A200CompUIReadOnlyTextBox m_txtP2ToP11024to1518Count;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1LT64Count;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1128to255Count;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1GT1518Count;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1256to511Count;
      private A200CompUIReadOnlyTextBox m_txtP2ToP165to127Count;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1512to1023Count;
      private A200CompUIReadOnlyTextBox m_txtP2ToP1Equals64Count;
      /// <summary>
      /// Header over the frame-type rows. Its text comes from the globalization service in
      /// LoadStrings.
      /// </summary>
      private A200CompUILabel m_lblFrameType;
      private A200CompUILabel m_lblFrameSize;
      /// <summary>
      /// One of the four Count headers. Each is positioned beside a direction header label and
      /// shows the same StringLoader text.
      /// </summary>
      private A200CompUILabel m_lblP1ToP2FrameRxLabelCount;
      private A200CompUILabel m_lblP1ToP2RxLabelCount;
      private A200CompUILabel m_lblP2ToP1FrameRxLabelCount;
      private A200CompUILabel m_lblP2ToP1RxLabelCount;
      #endregion // Private Fields

      #endregion // Private Members
   }
}
