/*
 * Shows three alarm rows (LOS, Frequency and LOC) that are built by the designer, and replaces
 * their designer text with localized strings when the control is constructed. Each row is exposed
 * through a view item that the application UI factory creates when the framework wraps the
 * controls, and each is set back to null when they are unwrapped. UpdateLayout shows or hides the
 * LOC row depending on receiver mode and port.
 */
using System;
using System.Windows.Forms;

using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Connectors.Properties;

namespace Ralsanex.Protocol.Client.Connectors
{
   public partial class InterfaceAlarmsDetailedAppControl : ApplicationControl, IInterfaceAlarmsView, IInterfaceDualRxPort2AlarmsView
   {
      #region Construction

      public InterfaceAlarmsDetailedAppControl()
      {
         InitializeComponent();
         // This must run after InitializeComponent, which creates the items and labels it writes
         // to; before that call the fields are null.
         LoadStrings();
      }

      #endregion Construction

      #region ApplicationControl overrides

      protected override void OnWrapControlsInViewItems(IApplicationUIFactory applicationUIFactory)
      {
         // The three properties hold nothing until this override runs, so callers of the view
         // interfaces get null before wrapping and after unwrapping.
         LosAlarmViewItem       = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_losAlarmItem);
         LocAlarmViewItem       = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_locAlarmItem);
         FrequencyAlarmViewItem = applicationUIFactory.CreateAlarmErrorRowAppendageViewItem(m_frequencyAlarmItem);
      }

      protected override void OnUnwrapControlsFromViewItems()
      {
         LosAlarmViewItem       = null;
         LocAlarmViewItem       = null;
         FrequencyAlarmViewItem = null;
      }

      #endregion ApplicationControl overrides

      #region UI Strings

      private void LoadStrings()
      {
         m_losAlarmItem.Text       = LanguageResources.ConnectorRxAlarrmLos;
         m_frequencyAlarmItem.Text = LanguageResources.ConnectorRxAlarmFrequency;
         m_locAlarmItem.Text       = LanguageResources.ConnectorTxAlarmLoc;

         m_lblAlarms.Text          = LanguageResources.Alarms;
         m_lblAlarmsSeconds.Text   = LanguageResources.Seconds;
      }

      #endregion

      #region IInterfaceAlarmsView Members

      public Application.FrameworkTypes.IAlarmErrorAppendageViewItem LosAlarmViewItem { get; private set; }
      public Application.FrameworkTypes.IAlarmErrorAppendageViewItem FrequencyAlarmViewItem { get; private set; }

      #endregion

      #region IInterfaceDualRxPort2AlarmsView Members

      public Application.FrameworkTypes.IAlarmErrorAppendageViewItem LocAlarmViewItem { get; private set; }

      /// <summary>
      /// The LOC row is hidden only when both conditions hold: dual receiver and port 2. Single
      /// receiver, or any other port, shows it.
      /// </summary>
      public void UpdateLayout(bool isDualRx, PortPosition portPosition)
      {
         if (false != isDualRx && portPosition == PortPosition.Port2)
         {
            // The Contains checks make repeated calls harmless: calling twice with the same
            // arguments neither removes an absent item nor adds a second copy.
            if (m_lstAlarmInterface.Items.Contains(m_locAlarmItem))
            {
               m_lstAlarmInterface.Items.Remove(m_locAlarmItem);
            }
         }
         else
         {
            if (false == m_lstAlarmInterface.Items.Contains(m_locAlarmItem))
            {
               m_lstAlarmInterface.Items.Add(m_locAlarmItem);
            }
         }
      }

      #endregion
   }
}
