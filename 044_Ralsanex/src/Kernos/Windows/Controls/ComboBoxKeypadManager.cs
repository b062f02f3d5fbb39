using System;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Ralsanex.Kernos.Windows.Controls
{
	/// <summary>
	/// ComboBoxKeypadManager enables windows Controls to be managed by the keypad.
	/// </summary>
	public class ComboBoxKeypadManager : NavigableControl, IEditableControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Observer told when a drop-down opened by touch or mouse starts an edit.
		/// </summary>
		private IEditionObserver m_editionObserver;
		/// <summary>
		/// True while the drop-down list is open for editing; it guards against reopening the list
		/// and against notifying the observer twice.
		/// </summary>
		private bool m_editing;


		#region EditableControl Members

		/// <summary>
		/// Cancel the edit mode.
		/// </summary>
		public void CancelEdition()
		{
		}
		/// <summary>
		/// Enter the edit Mode on KeyDown.
		/// The enter mode shows the ComboBox items list.
		/// It returns false (VirtualKey not managed)
		/// </summary>
		/// <returns></returns>
		public bool EnterEditModeOnKeyDown()
		{
			// Only combo boxes with at least one item can be edited; anything else ends edit mode
			// at once.
			ComboBox comboBox = Control as ComboBox;
			if(comboBox != null && comboBox.Items.Count > 0)
			{
				// Removing before adding keeps exactly one handler attached, however often the key
				// is pressed.
				comboBox.DropDownClosed -= new EventHandler(OnComboBoxDrowDownClosed);
				comboBox.DropDownClosed += new EventHandler(OnComboBoxDrowDownClosed);
				// A second key press while the list is already open leaves it open instead of
				// toggling it.
				if (!m_editing)
				{
					m_editing = true;
					comboBox.DroppedDown = true;
				}
			}
			else 
				OnEndEditMode();
			// Always false, so the caller still treats the key as unhandled.
			return false;
		}
		private void OnComboBoxDrowDownClosed(object sender, EventArgs e)
		{
			OnEndEditMode();
		}
		public bool EnterEditModeOnKeyUp()
		{
			return false;
		}
		public void SetEditionObserver(IEditionObserver editionObserver)
		{
			m_editionObserver = editionObserver;
		}

		/// <summary>
		/// Notify the combobox end edit mode.
		/// The event EndEditMode is raised.
		/// </summary>
		public event EventHandler EndEditMode;

		/// <summary>
		/// Called when the endEditMode is notified.
		/// </summary>
		protected void OnEndEditMode()
		{
			// Cleared before raising the event, so handlers that start a new edit see a consistent
			// state.
			m_editing = false;
			if (EndEditMode != null)
			{
				EndEditMode(this, EventArgs.Empty);
			}

			// Focus goes back to the nearest enclosing enabled navigation zone so keypad
			// navigation can carry on.
			IActivableZone activableZone = GetActivableZone(Control);
			if(activableZone != null)
			{
				((Control) activableZone).Focus();
			}
		}

		/// <summary>
		/// Returns the parent Control if it is activable.
		/// </summary>
		/// <param name="control">The  Control.</param>
		/// <returns></returns>
		private IActivableZone GetActivableZone(Control control)
		{
			if(control == null)
			{
				return null;
			}
			// The managed control itself is skipped, so only an ancestor can be returned.
			if(control != Control)
			{
				IActivableZone activableZone = control as IActivableZone;
				if(activableZone != null && activableZone.ZoneNavigationEnabled)
				{
					return activableZone;
				}
			}
			if(control.Parent != null)
			{
				return GetActivableZone(control.Parent);
			}
			else
			{
				return null;
			}

		}
		#endregion

		/// <summary>
		/// Dispose the component used to replace the combobox.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing)
		{
			if (disposing)
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Initializes a new keypad manager instance with an undefined control.
		/// </summary>
		public ComboBoxKeypadManager() 
		{
			InitializeComponent();
			SetManagers(this, null, null, null);
		}

		/// <summary>
		/// Initializes a new instance with a container.
		/// </summary>
		/// <param name="container">The container.</param>
		public ComboBoxKeypadManager(System.ComponentModel.IContainer container) 
		{
			// Throws NullReferenceException when container is null.
			container.Add(this);
			InitializeComponent();
			SetManagers(this, null, null, null);
		}
		
		/// <summary>
		/// Initializes a new instance with the specified Control.
		/// </summary>
		/// <param name="control">The Control.</param>
		public ComboBoxKeypadManager(Control control): base(control)
		{
			// The cast throws InvalidCastException if the control is not a ComboBox.
			InitializeComponent();
			SetManagers(this, null, null, null);
			((ComboBox)control).DropDown += new EventHandler(ComboBoxKeypadManager_DropDown);

		}

		/// <summary>
		/// Handles a drop-down opened by touch or mouse rather than the keypad, reporting the edit
		/// to the observer only once per opening.
		/// </summary>
		private void ComboBoxKeypadManager_DropDown(object sender, EventArgs e)
		{
			if (!m_editing)
			{
				ComboBox cb = Control as ComboBox;
				// No notification and no edit state when the list is empty or no observer is set;
				// a later keypad press then opens normally.
				if (Control != null && cb != null && ((ComboBox)Control).Items.Count > 0 && m_editionObserver != null)
				{
					m_editing = true;
					cb.DropDownClosed -= new EventHandler(OnComboBoxDrowDownClosed);
					cb.DropDownClosed += new EventHandler(OnComboBoxDrowDownClosed);
					m_editionObserver.NotifyEnterEditMode(Control);
				}

			}
		}

	}
}
