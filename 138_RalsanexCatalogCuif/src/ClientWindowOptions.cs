using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Catalog.Cuif
{
	/// <exclude />
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	/// <summary>
	/// The main purpose of introducing the <see cref="IClientWindowOptions"/> is to make
	/// developing client windows easy, in the sense that the developer has the liberty to
	/// choose how he will create and show the <see cref="IClientWindow"/>. Thus he has the
	/// liberty of using whatever client window service that is available and using
	/// whatever properties that he wants.
	/// </summary>
	internal class ClientWindowOptions : IClientWindowOptions
	{
		/// <summary>
		/// Buttons constants.
		/// </summary>
		internal const int BUTTONS_COUNT = 3;

		#region Private Fields

		private WindowButtons buttons;
		private string title = string.Empty;
		private string subtitle = string.Empty;
		/// <summary>
		/// Holds one text per button slot and is filled with empty strings by the constructor, so
		/// GetButtonText and SetButtonText accept only indexes 0 to BUTTONS_COUNT - 1 and throw
		/// outside that range.
		/// </summary>
		private readonly List<string> listOfButtonText = new List<string>(BUTTONS_COUNT);
		private int windowStartupState;
		private double defaultWidth;
		private double defaultHeight;
		private double minWidth;
		private double minHeight;

		#endregion Private Fields

		internal ClientWindowOptions()
			: this(WindowButtons.None, WindowBoxes.None, string.Empty)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="title"></param>
		/// <param name="buttons"></param>
		/// <param name="boxes"></param>
		public ClientWindowOptions(WindowButtons buttons, WindowBoxes boxes, string title)
		{
			// Buttons is assigned before any WorkerTaskRunner, and its getter ignores this stored
			// value while a runner is set.
			this.Buttons = buttons;
			this.Boxes = boxes;
			this.Title = title;
			this.Icon = null;
			this.WorkerTaskRunner = null;
			// The startup location and state are stored as the int values of the Windows Forms
			// enums, so readers must cast them back to FormStartPosition and FormWindowState.
			this.WindowStartupLocation = (int)System.Windows.Forms.FormStartPosition.CenterParent;
			this.WindowStartupState = (int)System.Windows.Forms.FormWindowState.Normal;
			this.SizeToContent = 0;
			this.AutoSize = false;
			this.CanResize = true;
			this.CanMinimize = false;
			this.CanMaximize = false;
			this.DefaultWidth = 0;
			this.DefaultHeight = 0;
			this.MinWidth = 0;
			this.MinHeight = 0;

			// Seeds each slot with an empty string so GetButtonText falls back to the default text
			// for the current Buttons value until SetButtonText supplies one.
			for (int ix = 0; ix < BUTTONS_COUNT; ix++)
			{
				this.listOfButtonText.Add(string.Empty);
			}

			this.SupportsKeypadNavigation = false;
			this.SupportsVirtualKeyboard = false;
			this.SupportsAccelerators = true;
			this.TopMost = false;
			this.Tag = null;
		}

		#region IClientWindowOptions Members

		/// <summary>
		/// The <see cref="IClientWindow"/> will get this title at the time of creation.
		/// </summary>
		public string Title
		{
			get 
			{ 
				return this.title;
			}
			set
			{
				// Comparison is ordinal-insensitive to culture but case-sensitive, so a change of
				// case alone still counts as a change and raises TitleChanged.
				if (string.Compare(this.title, value, false) != 0)
				{
					if (TitleChanged != null)
					{
						// The field is updated before the event fires, so handlers that read Title
						// already see the new value; the old one comes only through the event
						// args.
						string oldTitle = this.title;
						this.title = value;
						TitleChanged(this, new ChangedEventArgs(oldTitle, title));
					}
					else
					{
						this.title = value;
					}
				}
			}
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will get this subtitle at the time of creation.
		/// </summary>
		public string Subtitle
		{
			get 
			{ 
				return this.subtitle;
			}
			set
			{
				// Same rule as Title: a case-only change counts as a change and raises
				// SubtitleChanged after the field is updated.
				if (string.Compare(this.subtitle, value, false) != 0)
				{
					if (this.SubtitleChanged != null)
					{
						string oldSubtitle = this.subtitle;
						this.subtitle = value;
						SubtitleChanged(this, new ChangedEventArgs(oldSubtitle, this.subtitle));
					}
					else
					{
						this.subtitle = value;
					}
				}
			}
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will get this icon at the time of creation.
		/// </summary>
		public object Icon
		{
			get;
			set;
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will get the set of buttons that are global at the time of creation.
		/// </summary>
		public WindowButtons Buttons
		{
			get
			{
				// While a WorkerTaskRunner is set, the stored buttons are hidden: the window shows
				// only Cancel if the runner can cancel, otherwise no buttons. CancelButtonIndex,
				// AcceptButtonIndex and IsButtonVisible all read this computed value.
				return this.WorkerTaskRunner == null
					? buttons
					: (this.WorkerTaskRunner.SupportsCancel
						? WindowButtons.Cancel
						: WindowButtons.None);
			}
			set
			{
				this.buttons = value;
			}
		}

		/// <summary>
		/// Buttons for property boxes.
		/// </summary>
		public WindowBoxes Boxes
		{
			get;
			set;
		}

		/// <summary>
		/// The button that is the 'dismiss' button when the Window is a <see cref="View"/>.
		/// 
		/// The <see cref="IClientWindow"/> will get this 'accept button' at the time of creation.
		/// The button needs to be among the available buttons.
		/// It will get the first button it finds if this property value is set to <see cref="WindowResult.None"/>.
		/// </summary>
		public WindowResult AcceptButton
		{
			get;
			set;
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will be located at the given location at the time of creation.
		/// </summary>
		public int WindowStartupLocation
		{
			get;
			set;
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will be located at the given point at the time of creation
		/// in case the <see cref="WindowStartupLocation"/> is set to <see cref="WindowStartupLocation.Manual"/>.
		/// </summary>
		public object ManualStartupPoint
		{
			get;
			set;
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will be given this size at the time of creation.
		/// </summary>
		public int WindowStartupState
		{
			get
			{
				// Minimized or Maximized is honoured only when CanMinimize or CanMaximize allows
				// it; any other stored value, including an unknown int, reads back as Normal. For
				// example, Maximized with CanMaximize false returns Normal.
				if ((this.windowStartupState == (int)System.Windows.Forms.FormWindowState.Minimized && this.CanMinimize)
					|| (this.windowStartupState == (int)System.Windows.Forms.FormWindowState.Maximized && this.CanMaximize))
				{
					return this.windowStartupState;
				}

				return (int)System.Windows.Forms.FormWindowState.Normal;
			}
			set
			{
				this.windowStartupState = value;
			}
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will be given this sizing criteria at the time of creation.
		/// If this property it set then the value of <see cref="DefaultWidth"/> and <see cref="DefaultHeight"/>
		/// do not have any effect.
		/// </summary>
		public int SizeToContent
		{
			get;
			set;
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will auto size the Window.
		/// </summary>
		public bool AutoSize
		{
			get;
			set;
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will know if it can be sizing at the time of creation.
		/// </summary>
		public bool CanResize
		{
			get;
			set;
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will know if it can be minimized at the time of creation.
		/// </summary>
		public bool CanMinimize
		{
			get;
			set;
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will know if it can be maximized at the time of creation.
		/// </summary>
		public bool CanMaximize
		{
			get;
			set;
		}
		
		/// <summary>
		/// The <see cref="IClientWindow"/> will be given this minimum width in case there is no
		/// content to size to at the time of creation.
		/// </summary>
		public double DefaultWidth
		{
			get
			{
				return this.defaultWidth;
			}
			set
			{
				// Negative, NaN and infinite sizes are stored as 0, so the getter always returns a
				// finite value of at least 0; for example -5 becomes 0. The same rule applies to
				// DefaultHeight, MinWidth and MinHeight.
				this.defaultWidth = value < 0 || double.IsNaN(value) || double.IsInfinity(value)
					? 0
					: value;
			}
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will be given this minimum height in case there is no
		/// content to size to at the time of creation.
		/// </summary>
		public double DefaultHeight
		{
			get
			{
				return this.defaultHeight;
			}
			set
			{
				this.defaultHeight = value < 0 || double.IsNaN(value) || double.IsInfinity(value)
					? 0
					: value;
			}
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will be given this minimum width at the time of creation.
		/// </summary>
		public double MinWidth
		{
			get
			{
				return this.minWidth;
			}
			set
			{
				this.minWidth = value < 0 || double.IsNaN(value) || double.IsInfinity(value)
					? 0
					: value;
			}
		}

		/// <summary>
		/// The <see cref="IClientWindow"/> will be given this minimum height at the time of creation.
		/// </summary>
		public double MinHeight
		{
			get
			{
				return this.minHeight;
			}
			set
			{
				this.minHeight = value < 0 || double.IsNaN(value) || double.IsInfinity(value)
					? 0
					: value;
			}
		}

		/// <summary>
		/// Object that takes care of executing long runing tasks and reporting the progress ot
		/// of executing the task and coming out of it. 
		/// </summary>
		public WorkerTaskRunner WorkerTaskRunner
		{
			get;
			set;
		}

		/// <summary>
		/// Navigabing througn UI using the keypad.
		/// </summary>
		public bool SupportsKeypadNavigation
		{
			get;
			set;
		}

		/// <summary>
		/// Support for virtual keyboard.
		/// </summary>
		public bool SupportsVirtualKeyboard
		{
			get;
			set;
		}

		/// <summary>
		/// Representing wether <see cref="IClientWindow"/> supports accelerators.
		/// </summary>
		public bool SupportsAccelerators
		{
			get;
			set;
		}

		/// <summary>
		/// Representing wether <see cref="IClientWindow"/> client should manage its own dirty state.
		/// </summary>
		public bool ManagesDirtyState
		{
			get;
			set;
		}

		/// <summary>
		/// Representing wether <see cref="IClientWindow"/> client should be shown as top moust.
		/// </summary>
		public bool TopMost
		{
			get;
			set;
		}

		/// <summary>
		/// The index of the cancel button.
		/// </summary>
		public int CancelButtonIndex
		{
			get
			{
				// The result is a 1-based button position, unlike the 0-based indexes used by
				// GetButtonText. Cancel sits second for these layouts and third for YesNoCancel;
				// -1 means there is no cancel button.
				if (this.Buttons == WindowButtons.Cancel
					|| this.Buttons == WindowButtons.OKCancel
					|| this.Buttons == WindowButtons.OKCancelApply
					|| this.Buttons == WindowButtons.RetryCancel)
				{
					return 2;
				}
				else if (this.Buttons == WindowButtons.YesNoCancel)
				{
					return 3;
				}

				return -1;
			}
		}

		/// <summary>
		/// The index of the button that is the 'dismiss' button when the Window is a <see cref="View"/>.
		/// 
		/// It will get the first button it finds if the value is -1.
		/// </summary>
		public int AcceptButtonIndex
		{
			get 
			{
				int acceptButton = -1;

				// Returns -1, meaning the window picks the first button, when there are no buttons
				// or AcceptButton is None or Continue.
				if (this.Buttons != WindowButtons.None &&
					this.AcceptButton != WindowResult.None &&
					this.AcceptButton != WindowResult.Continue)
				{
					// Walks positions 1..BUTTONS_COUNT while ToWindowResult takes the 0-based
					// index. The first match stops the search, and a match on the cancel position
					// yields -1 so cancel can never become the accept button.
					for (int ix = 1; ix <= BUTTONS_COUNT; ix++)
					{
						WindowResult result = this.Buttons.ToWindowResult(ix - 1);
						if (result == this.AcceptButton)
						{
							if (ix != this.CancelButtonIndex)
							{
								acceptButton = ix;
							}

							break;
						}
					}
				}

				return acceptButton;
			}
		}

		/// <summary>
		/// User defined information that is needed by the code that shows the window.
		/// </summary>
		public object Tag
		{
			get;
			set;
		}

		#region TitleChanged Event

		public event EventHandler<ChangedEventArgs> TitleChanged;

		#endregion TitleChanged Event

		#region SubtitleChanged Event

		public event EventHandler<ChangedEventArgs> SubtitleChanged;

		#endregion SubtitleChanged Event

		/// <summary>
		/// Checks if the button at the given index is visible.
		/// </summary>
		/// <param name="buttonIndex"></param>
		/// <returns></returns>
		public bool IsButtonVisible(int buttonIndex)
		{
			// buttonIndex is 1-based here; anything outside 1 to 3 returns false.
			if (this.Buttons != WindowButtons.None)
			{
				switch (buttonIndex)
				{
					case 1:
						return this.Buttons != WindowButtons.Cancel;
					case 2:
						return this.Buttons != WindowButtons.OK;
					case 3:
						return this.Buttons == WindowButtons.OKCancelApply ||
							this.Buttons == WindowButtons.YesNoCancel ||
							this.Buttons == WindowButtons.AbortRetryIgnore;
				}
			}

			return false;
		}

		/// <summary>
		/// Gets the text that was used to create the button at the given index.
		/// </summary>
		/// <param name="buttonIndex"></param>
		/// <returns></returns>
		public string GetButtonText(int buttonIndex)
		{
			// Resolves the default text on first use and caches it in the slot, so later changes
			// to Buttons do not change text already read for that slot.
			string buttonText = this.listOfButtonText[buttonIndex];

			if (string.IsNullOrEmpty(buttonText))
			{
				buttonText = this.GetDefaultButtonText(buttonIndex);
				this.listOfButtonText[buttonIndex] = buttonText;
			}

			return buttonText;
		}

		/// <summary>
		/// Sets the button text for the button at the given index.
		/// 
		/// Do not call it for the existing buttons because it will not have any effect.
		/// </summary>
		/// <param name="buttonIndex"></param>
		public void SetButtonText(int buttonIndex, string buttonText)
		{
			this.listOfButtonText[buttonIndex] = buttonText;
		}

		#endregion IClientWindowOptions Members

		/// <summary>
		/// Gets the button text based on the type of the buttons and the index of the button.
		/// </summary>
		/// <param name="buttonIndex"></param>
		private string GetDefaultButtonText(int buttonIndex)
		{
			switch (this.Buttons)
			{
				case WindowButtons.OK:
				case WindowButtons.Cancel:
				case WindowButtons.OKCancel:
				case WindowButtons.OKCancelApply:
					// buttonIndex is 0-based here. Any index past 1 falls to the last branch,
					// which means Ok yields Apply for index 2 as well.
					if (buttonIndex == 0)
					{
						return Properties.Resources.ButtonOk;
					}
					else if (buttonIndex == 1)
					{
						return Properties.Resources.ButtonCancel;
					}
					else
					{
						return Properties.Resources.ButtonApply;
					}

				case WindowButtons.YesNo:
				case WindowButtons.YesNoCancel:
					if (buttonIndex == 0)
					{
						return Properties.Resources.ButtonYes;
					}
					else if (buttonIndex == 1)
					{
						return Properties.Resources.ButtonNo;
					}
					else
					{
						return Properties.Resources.ButtonCancel;
					}

				case WindowButtons.RetryCancel:
					if (buttonIndex == 0)
					{
						return Properties.Resources.ButtonRetry;
					}
					else if (buttonIndex == 1)
					{
						return Properties.Resources.ButtonCancel;
					}
					else
					{
						return string.Empty;
					}

				case WindowButtons.AbortRetryIgnore:
					if (buttonIndex == 0)
					{
						return Properties.Resources.ButtonAbort;
					}
					else if (buttonIndex == 1)
					{
						return Properties.Resources.ButtonRetry;
					}
					else
					{
						return Properties.Resources.ButtonIgnore;
					}

				default:
					return string.Empty;
			}
		}
	}
}
