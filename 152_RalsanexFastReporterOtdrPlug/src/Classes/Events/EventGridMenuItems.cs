/*
 * Builds one shared set of WinForms context-menu items for the event grid and binds them to stored
 * column and display settings. The items are static readonly fields whose localized texts are read
 * once, when the type initializes. ApplyMenuItemsSettings first copies each stored setting into
 * its item's check state and only then attaches handlers on the grid object returned by
 * EventGrid.CreateInstance, so loading the settings fires no handler. Most check toggles go to the
 * grid's menu_CheckedChanged and action items go to its menu_Click. The four fixed-column toggles
 * are handled here: FixedColumnMenuItem_Click uses GetCheckCount to keep at least one of them
 * checked, sets the matching grid column's visibility and saves OtdrPlugSettings.
 */
using System;
using static Ralsanex.FastReporter.OtdrPlug.OtdrFileProcessing;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    static class EventGridMenuItems
    {
		/// <summary>
		/// Last count of checked fixed-column items from GetCheckCount; FixedColumnMenuItem_Click
		/// sets it to 1 after it re-checks the last item.
		/// </summary>
		private static int numberOfCheckedColumn = 0;
		/// <summary>
		/// ApplyMenuItemsSettings adds MenuBiDirDetails and MenuViewFailEvents to this menu; no
		/// other item is added to it in this class.
		/// </summary>
		public static readonly System.Windows.Forms.ContextMenuStrip EventGriContextmenu = new System.Windows.Forms.ContextMenuStrip();
		/// <summary>
		/// These fields are static readonly, so every grid shares the same item instances together
		/// with any handlers attached to them.
		/// </summary>
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuSetAsReference = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Menu_Text_SetAsRefrence);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuDelete = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Menu_Text_Delete);
		public static readonly System.Windows.Forms.ToolStripSeparator ToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuView = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Menu_Text_View);
		public static readonly System.Windows.Forms.ToolStripSeparator ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuEvent = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.EventMenuItem);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuQuickEventChange = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.QuickEventChangeMenuItem);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuSection = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.SectionMenuItem);
		public static readonly System.Windows.Forms.ToolStripSeparator ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuEventLoss = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Event_Loss_Column);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuReflectance = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Reflectance_Column);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuMergeDetails = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Merge_Details);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuMacroBend = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Macro_Bends);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuEventPosition = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Event_Position_Column);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuSpansStartEnd = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.SpanStartEnd);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuBToAPosition = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.BToAPositionFromB);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuSectionLoss = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Section_Loss_Column);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuAttenuation = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Attenuation_Column);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuSectionLength = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Section_Lengh_Column);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuEventSectionStatistics = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.EventSection_Statistics);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuFiberStatistics = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Fiber_Statistics);
		/// <summary>
		/// The text is looked up by key in ServiceRepository.ResourceManager rather than read from
		/// the Otdr resource class, as is also done for MenuFiberId.
		/// </summary>
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuBiDirDetails = new System.Windows.Forms.ToolStripMenuItem(ServiceRepository.ResourceManager.GetString("BiDirectional_Details"));
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuSetAsSpanStart = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Menu_Text_SetAsSpanStart);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuSetAsSpanEnd = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Menu_Text_SetAsSpanEnd);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuAddToOtherMeasurement = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Menu_Text_AddToOtherMeasurement);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuSmartTemplate = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Menu_Text_Smart_Template);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuProperties = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Menu_Text_Properties);
		public static readonly System.Windows.Forms.ToolStripSeparator ToolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuValueRelativeToReference = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.Values_Relative_To_References);
		public static readonly System.Windows.Forms.ToolStripMenuItem DisplayEventTypeAsText = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.DisplayEventTypeAsText);
		public static readonly System.Windows.Forms.ToolStripMenuItem DisplayEventTypeAsImage = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.DisplayEventTypeAsImage);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuViewFailEvents = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.ViewFailEvents);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuFiberId = new System.Windows.Forms.ToolStripMenuItem(ServiceRepository.ResourceManager.GetString("Identifiers"));
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuPassFailStatus = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.EventTable_Pass_FailColumn);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuWavelength = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.WaveLength);
		public static readonly System.Windows.Forms.ToolStripMenuItem MenuDirection = new System.Windows.Forms.ToolStripMenuItem(Otdr.Properties.Resource.EventTable_DirectionColumn);
		
		/// <summary>
		/// Applies the correct user settings to the displayed/hidden columns and
		/// hooks up event handlers.
		/// </summary>
		public static void ApplyMenuItemsSettings()
		{
			// Every handler attached below except FixedColumnMenuItem_Click is an instance method
			// of this grid object, so those menu events are delivered to the grid returned here.
			EventGrid grid = EventGrid.CreateInstance();

			// Each block assigns Checked before it subscribes to CheckedChanged, so restoring the
			// stored value raises nothing and menu_CheckedChanged only sees later toggles.
			MenuEvent.Checked = ServiceRepository.GetService<ColumnsVisible>().ShowEvent;
			MenuEvent.CheckOnClick = true;
			MenuEvent.CheckedChanged += grid.menu_CheckedChanged;

			MenuQuickEventChange.Checked = ServiceRepository.GetService<ColumnsVisible>().ShowQuickEventChange;
			MenuQuickEventChange.CheckOnClick = true;
			MenuQuickEventChange.CheckedChanged += grid.menu_CheckedChanged;

			MenuSection.Checked = ServiceRepository.GetService<ColumnsVisible>().ShowSection;
			MenuSection.CheckOnClick = true;
			MenuSection.CheckedChanged += grid.menu_CheckedChanged;

			MenuEventLoss.Checked = ServiceRepository.GetService<ColumnsVisible>().EventLoss;
			MenuEventLoss.CheckOnClick = true;
			MenuEventLoss.CheckedChanged += grid.menu_CheckedChanged;

			MenuReflectance.Checked = ServiceRepository.GetService<ColumnsVisible>().Reflectance;
			MenuReflectance.CheckOnClick = true;
			MenuReflectance.CheckedChanged += grid.menu_CheckedChanged;

			MenuMergeDetails.Checked = ServiceRepository.GetService<ColumnsVisible>().MergeDetails;
			MenuMergeDetails.CheckOnClick = true;
			MenuMergeDetails.CheckedChanged += grid.menu_CheckedChanged;

			MenuMacroBend.Checked = ServiceRepository.GetService<ColumnsVisible>().Macrobend;
			MenuMacroBend.CheckOnClick = true;
			MenuMacroBend.CheckedChanged += grid.menu_CheckedChanged;

			MenuEventPosition.Checked = ServiceRepository.GetService<ColumnsVisible>().EventPosition;
			MenuEventPosition.CheckOnClick = true;
			MenuEventPosition.CheckedChanged += grid.menu_CheckedChanged;

			MenuSpansStartEnd.Checked = ServiceRepository.GetService<ColumnsVisible>().ShowSpanImages;
			MenuSpansStartEnd.CheckOnClick = true;
			MenuSpansStartEnd.CheckedChanged += grid.menu_CheckedChanged;

			MenuBToAPosition.Checked = ServiceRepository.GetService<ColumnsVisible>().BToAPosition;
			MenuBToAPosition.CheckOnClick = true;
			MenuBToAPosition.CheckedChanged += grid.menu_CheckedChanged;

			MenuSectionLoss.Checked = ServiceRepository.GetService<ColumnsVisible>().SectionLoss;
			MenuSectionLoss.CheckOnClick = true;
			MenuSectionLoss.CheckedChanged += grid.menu_CheckedChanged;

			MenuAttenuation.Checked = ServiceRepository.GetService<ColumnsVisible>().Attenuation;
			MenuAttenuation.CheckOnClick = true;
			MenuAttenuation.CheckedChanged += grid.menu_CheckedChanged;

			MenuSectionLength.Checked = ServiceRepository.GetService<ColumnsVisible>().SectionLength;
			MenuSectionLength.CheckOnClick = true;
			MenuSectionLength.CheckedChanged += grid.menu_CheckedChanged;

			MenuEventSectionStatistics.Checked = ServiceRepository.GetService<ColumnsVisible>().EventSectionStatistics;
			MenuEventSectionStatistics.CheckOnClick = true;
			MenuEventSectionStatistics.CheckedChanged += grid.menu_CheckedChanged;

			MenuFiberStatistics.Checked = ServiceRepository.GetService<ColumnsVisible>().FiberStatistics;
			MenuFiberStatistics.CheckOnClick = true;
			MenuFiberStatistics.CheckedChanged += grid.menu_CheckedChanged;

			MenuBiDirDetails.Checked = ServiceRepository.GetService<ColumnsVisible>().BiDirectionalDetails;
			MenuBiDirDetails.CheckOnClick = true;
			MenuBiDirDetails.CheckedChanged += grid.menu_CheckedChanged;
			// Handlers in this method are only added and never removed, so calling it again
			// attaches a second subscription to each shared item.
			EventGriContextmenu.Items.Add(MenuBiDirDetails);

			// This toggle reads its state from OtdrPlugSettings rather than from the
			// ColumnsVisible service.
			MenuViewFailEvents.Checked = OtdrPlugSettings.ViewFailEvents;
			MenuViewFailEvents.CheckOnClick = true;
			MenuViewFailEvents.CheckedChanged += grid.menu_CheckedChanged;
			EventGriContextmenu.Items.Add(MenuViewFailEvents);

			MenuValueRelativeToReference.Checked = ServiceRepository.GetService<ColumnsVisible>().ValueRelativeToReference;
			MenuValueRelativeToReference.CheckOnClick = true;
			MenuValueRelativeToReference.CheckedChanged += grid.menu_CheckedChanged;

			// Only these four action items get explicit Names; MenuSmartTemplate, MenuDelete and
			// MenuSetAsReference go to the same menu_Click handler with their default Name.
			MenuSetAsSpanStart.Name = "btnSpanStart";
			MenuSetAsSpanEnd.Name = "btnSpanEnd";
			MenuAddToOtherMeasurement.Name = "btnAdd2Other";
			MenuProperties.Name = "btnEventProperties";

			// All seven action items are routed to one grid handler and are told apart by the
			// sender.
			MenuSetAsSpanStart.Click += grid.menu_Click;
			MenuSetAsSpanEnd.Click += grid.menu_Click;
			MenuAddToOtherMeasurement.Click += grid.menu_Click;
			MenuSmartTemplate.Click += grid.menu_Click;
			MenuDelete.Click += grid.menu_Click;
			MenuSetAsReference.Click += grid.menu_Click;
			MenuProperties.Click += grid.menu_Click;

			// CheckOnClick is set before Checked here, but Checked is still assigned before either
			// handler is attached, so setup raises no event.
			DisplayEventTypeAsText.CheckOnClick = true;
			DisplayEventTypeAsText.Checked = ServiceRepository.GetService<ColumnsVisible>().DisplayEventTypeAsText;
			DisplayEventTypeAsText.Click += grid.menu_Click;
			// With CheckOnClick, a user click that flips the check raises both CheckedChanged and
			// Click, so menu_Click is called once for each event.
			DisplayEventTypeAsText.CheckedChanged += grid.menu_Click;

			DisplayEventTypeAsImage.CheckOnClick = true;
			// This item starts as the complement of DisplayEventTypeAsText, so exactly one of the
			// two is checked after setup.
			DisplayEventTypeAsImage.Checked = !ServiceRepository.GetService<ColumnsVisible>().DisplayEventTypeAsText;
			DisplayEventTypeAsImage.Click += grid.menu_Click;
			DisplayEventTypeAsImage.CheckedChanged += grid.menu_Click;


			// For the four fixed-column items, FixedColumnMenuItem_Click uses Name as the key into
			// the grid's Cols, so each Name must equal its column's name. Here Name and Text come
			// from the same resource string.
			MenuFiberId.Name = ServiceRepository.ResourceManager.GetString("Identifiers");
			MenuFiberId.CheckOnClick = true;
			MenuFiberId.Checked = OtdrPlugSettings.ShowFiberIDColumn;
			// The handler is subscribed to both Click and CheckedChanged, so it runs more than
			// once per user toggle. It reads only the current state, so the repeated calls set the
			// same visibility and save the same value.
			MenuFiberId.Click += FixedColumnMenuItem_Click;
			MenuFiberId.CheckedChanged += FixedColumnMenuItem_Click;

			MenuPassFailStatus.Name = Otdr.Properties.Resource.EventTable_Pass_FailColumn;
			MenuPassFailStatus.CheckOnClick = true;
			MenuPassFailStatus.Checked = OtdrPlugSettings.ShowPassFailStatusColumn;
			MenuPassFailStatus.Click += FixedColumnMenuItem_Click;
			MenuPassFailStatus.CheckedChanged += FixedColumnMenuItem_Click;

			MenuWavelength.Name = Otdr.Properties.Resource.WaveLength;
			MenuWavelength.CheckOnClick = true;
			MenuWavelength.Checked = OtdrPlugSettings.ShowWavelengthColumn;
			MenuWavelength.Click += FixedColumnMenuItem_Click;
			MenuWavelength.CheckedChanged += FixedColumnMenuItem_Click;

			MenuDirection.Name = Otdr.Properties.Resource.EventTable_DirectionColumn;
			MenuDirection.CheckOnClick = true;
			MenuDirection.Checked = OtdrPlugSettings.ShowDirectionColumn;
			MenuDirection.Click += FixedColumnMenuItem_Click;
			MenuDirection.CheckedChanged += FixedColumnMenuItem_Click;
		}

		/// <summary>
		/// Hides/shows a fixed column
		/// </summary>
		/// <param name="sender">the fixed column MenuItem</param>
		/// <param name="e"></param>
		private static void FixedColumnMenuItem_Click(object sender, EventArgs e)
		{
			var menuItem = sender as System.Windows.Forms.ToolStripMenuItem;
			// The count is taken after the check has already flipped, so 0 means the user has just
			// unchecked the last visible fixed column.
			numberOfCheckedColumn = GetCheckCount();
			
			if (numberOfCheckedColumn <= 0)
			{
				// Restores the check so that at least one of the four fixed columns stays shown.
				// Assigning CheckState raises CheckedChanged again and re-enters this handler,
				// which then counts 1 and shows the column. Example: only Direction is checked and
				// the user clears it; the count is 0, Direction is checked again and its column
				// stays visible.
				if (menuItem?.CheckState == System.Windows.Forms.CheckState.Unchecked)
				{
					menuItem.CheckState = System.Windows.Forms.CheckState.Checked;
					menuItem.Checked = true;
				}
				else if (menuItem?.CheckState == System.Windows.Forms.CheckState.Checked)
				{
					menuItem.CheckState = System.Windows.Forms.CheckState.Unchecked;
					menuItem.Checked = false;
				}

				// Records the restored item as the single checked column.
				numberOfCheckedColumn = 1;
			}

			// show follows the item's final check state; a null sender leaves it false and skips
			// the block below.
			bool show = false;
			if (menuItem?.Checked ?? false)
				show = true;

			if (menuItem != null)
			{
				// The column is found by the item's Name, which ApplyMenuItemsSettings set to the
				// column's resource text.
				EventGrid.CreateInstance().Cols[menuItem.Name].Visible = show;

				// Each item is mapped to its own setting, and the settings are saved on every
				// toggle rather than in a batch.
				if (menuItem == MenuFiberId)
					OtdrPlugSettings.ShowFiberIDColumn = show;
				else if (menuItem == MenuDirection)
					OtdrPlugSettings.ShowDirectionColumn = show;
				else if (menuItem == MenuWavelength)
					OtdrPlugSettings.ShowWavelengthColumn = show;
				else if (menuItem == MenuPassFailStatus)
					OtdrPlugSettings.ShowPassFailStatusColumn = show;

				OtdrPlugSettings.Save();
			}
		}

		/// <summary>
		/// Returns the number of the checked columns in the grid
		/// </summary>
		/// <returns></returns>
		private static int GetCheckCount()
		{
			// Only the four fixed-column items are counted, giving a result from 0 to 4.
			int checkCount = 0;

			if (MenuFiberId.Checked)
				checkCount += 1;

			if (MenuPassFailStatus.Checked)
				checkCount += 1;

			if (MenuWavelength.Checked)
				checkCount += 1;

			if (MenuDirection.Checked)
				checkCount += 1;

			return checkCount;
		}
    }
}
