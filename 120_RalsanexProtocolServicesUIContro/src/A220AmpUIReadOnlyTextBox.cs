using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Protocol.Services.UI.Controls
{
	/// <summary>
	/// This a special case of a text box, in that it cannot act as an edit
	/// control.
	/// </summary>
	public class A200CompUIReadOnlyTextBox : XTextBox, IAvsControlRegistrationEntry
	{
		#region IAvsControlRegistrationEntry Members

		// Registered once under ControlID, as XGroupBox; AvsRegistrationName is the base's.
		bool m_isRegister;
		System.EventHandler m_disconnectedEvent;
		[DefaultValue(false)]
		public bool AvsExcluded { get; set; }

		void IAvsControlRegistrationEntry.Register(IAvsControlRegistration registration)
		{
			if (!m_isRegister)
				registration.RegisterControl(((IAvsControl)this).ControlID, this);
			m_isRegister = true;
		}

		void IAvsControlRegistrationEntry.Unregister(IAvsControlRegistration registration)
		{
			if (m_isRegister)
				registration.UnregisterControl(((IAvsControl)this).ControlID);
			m_isRegister = false;
		}

		bool IAvsControlRegistrationEntry.Connected { get { return m_isRegister; } }

		event System.EventHandler IAvsControlRegistrationEntry.Disconnected { add { m_disconnectedEvent += value; } remove { m_disconnectedEvent -= value; } }

		#endregion

		#region --- Constants

	    private const string PENDING = "--";

		#endregion /
		
		#region --- Data Members

		/// <summary>
		/// Private backing field for the associated label of this control.
		/// </summary>
		private A200CompUILabel m_label;

		private DisplayState m_displayState = DisplayState.Editable;

		#endregion /--/

		#region --- Public Methods

		/// <summary>
		/// Simple constructor to setup a few display properties.
		/// </summary>
		public A200CompUIReadOnlyTextBox()
		{
			this.AutoSize = false;
			// Keep in step with the DefaultValue on Size. The designer leaves Size out of
			// generated code when it equals that value.
			this.Size = new Size(160, 21);
			// Font is hidden from serialization, so this font always applies and a font chosen in
			// the designer is not kept.
			this.Font = RalsanexFont.Tahoma9Regular;

			// Both text box states ReadOnly and Editable keep ReadOnly on. The control is never
			// editable, and TabStop off keeps it out of the tab order.
			this.ReadOnly = true;
			this.TabStop = false;
		}

		#endregion /--/

		#region --- Control Properties


		//This over-ride is set so that serialization will be correctly done
		//see MSDN article: Q307553
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[System.ComponentModel.DefaultValue(typeof(Size), "160, 21")]
		public new Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size = value;
			}
		}

		//This over-ride is set so that serialization will not done
		//see MSDN article: Q307553
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}


		/// <summary>
		/// This is so that Serialization can take place.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ControlIDString
		{
			get
			{
				// The first read builds the ID from Name and stores it. A later change of Name
				// does not rebuild it.
				IAvsControl This = (IAvsControl)this;
				if (This.ControlID == null)
				{
					This.ControlID = new AvsControlID(this.Name);
				}
				return This.ControlID.ToString();
			}

			set
			{
				IAvsControl This = (IAvsControl)this;
				This.ControlID = new AvsControlID(value);
			}
		}


		/// <summary>
		/// This is getting the associated label.
		/// </summary>
		public A200CompUILabel Label
		{
			get
			{
				return this.m_label;
			}
			set
			{
				this.m_label = value;
			}
		}


		/// <summary>
		/// Setting the text for the associated label.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public string LabelText
		{
			get
			{
				return this.Label == null ? String.Empty : this.Label.Text;
			}

			set
			{
				if (this.Label != null)
				{
					this.Label.Text = value;
				}
			}
		}


		/// <summary>
		/// This forces us to set a fixed size for this control instead of
		/// auto sizing it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		public new bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
			}
		}


		/// <summary>
		/// This is use to control the display state of our custom control.
		/// </summary>
		[Browsable(false)]
		public virtual DisplayState DisplayState
		{
			get
			{
				return this.m_displayState;
			}
			set
			{
				// Re-setting the current state does nothing here, so Visible, Enabled and text are
				// not reapplied.
				if (this.m_displayState != value)
				{
					m_displayState = value;
					
					switch (this.m_displayState)
					{
						// Leaving Pending or Unapplicable does not restore any text. "--" or the blank
						// stays until Text is set again.
						case DisplayState.Editable:
						case DisplayState.ReadOnly:
							this.Visible = true;
						    this.Enabled = true;
						    this.ReadOnly = true;
							break;

						case DisplayState.Pending:
							this.Visible = true;
						    this.Enabled = true;
						    this.ReadOnly = true;
						    // Uses base.Text because the Text override ignores writes once
						    // m_displayState is Pending, which it already is at this point. The
						    // same applies to the blank below.
						    base.Text = PENDING;
							break;

						// Unlike the separator and group box, Unapplicable keeps the text box enabled
						// but blanks it.
						case DisplayState.Unapplicable:
							this.Visible = true;
						    this.Enabled = true;
						    this.ReadOnly = true;
						    base.Text = string.Empty;
							break;

						// Unsupported only changes Visible. Enabled and ReadOnly keep their previous
						// values.
						case DisplayState.Unsupported:
							this.Visible = false;
							break;

                        default:
                            // Debug builds only. In release an unlisted state is stored but
                            // changes nothing on screen.
                            Debug.Assert(false, "Missing Case - DisplayState");
                            break;
					}
				}

				// Runs even when the state is unchanged, so setting the same state again still
				// pushes it to a label attached later.
				if (this.Label != null)
					this.Label.DisplayState = value;	
			}
		}


	    public override string Text
	    {
            get
            {
                return base.Text;
            }

	        set
	        {
	            // Writes are dropped, not queued, while Pending or Unapplicable, so the placeholder or
	            // blank set by DisplayState stays in place. A value written in those states is
	            // lost, and the caller must set Text again after leaving them.
	            if (this.DisplayState != DisplayState.Pending && this.DisplayState != DisplayState.Unapplicable)
	            {
	                if (base.Text != value)
	                {
	                    base.Text = value;
	                }
	            }
	        }
	    }

	    #endregion /--/

		#region --- Methods

		/// <summary>
		/// This over-ride the behavior for setting up the text input manager.
		/// it does not encourage the developer to set the TextBox' System.Windows.Forms.Text
		/// </summary>
		/// <param name="inputManager">TextInput Manager</param>
		public void SetTextInputManager(ITextInputManager inputManager)
		{
			Guard.ThrowIfParamNull(inputManager, "inputManager");
			// Goes through the Text override, so it is ignored while Pending or Unapplicable. The null
			// check above runs before any change.
			Text = string.Empty;
			base.TextInputManager = inputManager;
		}

		#endregion /--/
	}

	/// <summary>
	/// This is a helper class for converting control enumerations between
	/// states 
	/// </summary>
	public class A200CompUIConvert
	{
		#region --- Constants

		/// <summary>
		/// Holds the image used to signify a Pass condition.
		/// </summary>
		private static readonly Bitmap m_passImage = Protocol.Services.UI.Controls.Properties.Resources.Pass16;

		/// <summary>
		/// Holds the image used to signify a Fail condition.
		/// </summary>
		private static readonly Bitmap m_failImage = Protocol.Services.UI.Controls.Properties.Resources.Fail16;

		#endregion /--/
		
		#region --- Control Convert Methods

		/// <summary>
		/// This method is used to Convert Icsre.ResultStatus enum to 
		/// EPassFailIndicatorStatus to be displayed as value in the XPassFail Indicator control.
		/// </summary>
		/// <param name="sourceEnum">Icsre.ResultStatus Enumeration</param>
		/// <returns>EPassFailIndicatorStatus enum values</returns>
		public static EPassFailIndicatorStatus
			ConvertToEPassFailIndicatorStatus(ResultStatus sourceEnum)
		{
			// Together with ConvertToResultStatus this is a one-to-one round trip. An unlisted
			// value asserts in debug builds only and yields None in release builds.
			switch (sourceEnum)
			{
				case ResultStatus.NONE:
					return EPassFailIndicatorStatus.None;
				case ResultStatus.PASS:
					return EPassFailIndicatorStatus.Pass;
				case ResultStatus.FAIL:
					return EPassFailIndicatorStatus.Fail;
				default:
					Debug.Assert(false, "Exception", "Missing Case");
					return EPassFailIndicatorStatus.None;
			}
		}


		/// <summary>
		/// This method is used to Convert EPassFailIndicatorStatus enum to 
		/// Icsre.ResultStatus.
		/// </summary>
		/// <param name="sourceEnum">XPassFailIndicator resultstatats</param>
		/// <returns>ResultStatus</returns>
		public static ResultStatus
			ConvertToResultStatus(EPassFailIndicatorStatus sourceEnum)
		{
			switch (sourceEnum)
			{
				case EPassFailIndicatorStatus.None:
					return ResultStatus.NONE;
				case EPassFailIndicatorStatus.Pass:
					return ResultStatus.PASS;
				case EPassFailIndicatorStatus.Fail:
					return ResultStatus.FAIL;
				default:
					Debug.Assert(false, "Exception," + "Missing Case");
					return ResultStatus.NONE;
			}
		}

		/// <summary>
		/// This method is used to Convert EAlarmErrorState enum to 
		/// EPassFailIndicatorStatus to be displayed as value in 
		/// the XPassFail Indicator control.
		/// </summary>
		/// <param name="sourceEnum">EAlarmErrorState Enumeration</param>
		/// <returns>EPassFailIndicatorStatus enum values</returns>
		public static EPassFailIndicatorStatus
			ConvertToEPassFailIndicatorStatus(EAlarmErrorState sourceEnum)
		{
			// An absent alarm counts as a pass, a present alarm as a fail, and an inactive alarm
			// shows no result.
			switch (sourceEnum)
			{
				case EAlarmErrorState.AlarmStateAbsent:
					return EPassFailIndicatorStatus.Pass;
				case EAlarmErrorState.AlarmStateInactive:
					return EPassFailIndicatorStatus.None;
				case EAlarmErrorState.AlarmStatePresent:
					return EPassFailIndicatorStatus.Fail;
				default:
					Debug.Assert(false, "Exception," + "Missing Case");
					return EPassFailIndicatorStatus.None;
			}
		}


        /// <summary>
        /// This method is used to Convert an integer (athat corresponds to the EAlarmErrorState) to 
        /// EPassFailIndicatorStatus to be displayed as value in 
        /// the XPassFail Indicator control.
        /// </summary>
        /// <param name="sourceEnum">An integer that corresponds to EAlarmErrorState Enumeration</param>
        /// <returns>EPassFailIndicatorStatus enum values</returns>
        public static EPassFailIndicatorStatus
            ConvertToEPassFailIndicatorStatus(int sourceEnum)
        {
            // Maps by number alone: 0 to None, 1 to Pass, 2 to Fail. Any other number asserts in
            // debug builds and yields None.
            switch (sourceEnum)
            {
                case 0:
                    return EPassFailIndicatorStatus.None;
                case 1:
                    return EPassFailIndicatorStatus.Pass;
                case 2:
                    return EPassFailIndicatorStatus.Fail;
                default:
                    Debug.Assert(false, "Exception," + "Missing Case");
                    return EPassFailIndicatorStatus.None;
            }
        }

		/// <summary>
		/// This method is used to Convert bool to 
		/// EPassFailIndicatorStatus to be displayed as value in 
		/// the XPassFail Indicator control.
		/// </summary>
		/// <param name="sourceVerdict">bool value</param>
		/// <returns>EPassFailIndicatorStatus enum values</returns>
		public static EPassFailIndicatorStatus
			ConvertToEPassFailIndicatorStatus(bool sourceVerdict)
		{
			// true maps to Pass and false to Fail.
			const bool passValue = true;
			bool verdict = sourceVerdict;

			if (verdict == passValue)
				return EPassFailIndicatorStatus.Pass;
			else if (verdict != passValue)
				return EPassFailIndicatorStatus.Fail;
			else
                return EPassFailIndicatorStatus.None;
		}

	    /// <summary>
	    /// Images are shown only in Editable and ReadOnly. The other listed states clear them. A
	    /// state or status not listed leaves the current image unchanged.
	    /// </summary>
	    public static void SetPassFailResultStatus(DisplayState displaystate, ResultStatus sourceEnum, XAlarmListViewSubItem alarmListSubitem)
        {
            switch (displaystate)
            {
                case DisplayState.Editable:
                case DisplayState.ReadOnly:
                    switch (sourceEnum)
                    {
                        case ResultStatus.PASS:
                            // Every subitem shares these two static bitmaps, so a subitem's image
                            // must not be disposed.
                            alarmListSubitem.Image = m_passImage;
                            break;
                        case ResultStatus.FAIL:
                            alarmListSubitem.Image = m_failImage;
                            break;
                        case ResultStatus.NONE:
                            alarmListSubitem.Image = null;
                            break;
                    }
                    break;

                case DisplayState.Unsupported:
                case DisplayState.Unapplicable:
                case DisplayState.Pending:
                    alarmListSubitem.Image = null;
                    break;

                default:
                    break;
            }
        }

		#endregion
	}

	/// <summary>
	/// This class is derived from the XComboBox class.  The added
	/// features provides additional support for serialization and
	/// backwards CIMConfigTerminal compatibility.
	/// </summary>
	public class A200CompUIComboBox : XTouchComboBox, IAvsControlRegistrationEntry
	{
		#region IAvsControlRegistrationEntry Members

		// Registered once under ControlID, as XGroupBox; AvsRegistrationName is the base's.
		bool m_isRegister;
		System.EventHandler m_disconnectedEvent;
		[DefaultValue(false)]
		public bool AvsExcluded { get; set; }

		void IAvsControlRegistrationEntry.Register(IAvsControlRegistration registration)
		{
			if (!m_isRegister)
				registration.RegisterControl(((IAvsControl)this).ControlID, this);
			m_isRegister = true;
		}

		void IAvsControlRegistrationEntry.Unregister(IAvsControlRegistration registration)
		{
			if (m_isRegister)
				registration.UnregisterControl(((IAvsControl)this).ControlID);
			m_isRegister = false;
		}

		bool IAvsControlRegistrationEntry.Connected { get { return m_isRegister; } }

		event System.EventHandler IAvsControlRegistrationEntry.Disconnected { add { m_disconnectedEvent += value; } remove { m_disconnectedEvent -= value; } }

		#endregion

		#region --- Data Members

		/// <summary>
		/// Private backing field for the associated label of this control.
		/// </summary>
		private A200CompUILabel m_label;

		private DisplayState m_displayState = DisplayState.Editable;

		#endregion /--/

		#region --- Public Methods

		/// <summary>
		/// Simple constructor to setup a few display properties.
		/// </summary>
		public A200CompUIComboBox()
		{
			this.AutoSize = false;
			// Keep in step with the DefaultValue on Size. The designer leaves Size out of
			// generated code when it equals that value.
			this.Size = new Size(160, 21);
			this.Font = RalsanexFont.Tahoma9Regular;          
		}

		#endregion /--/

		#region --- Control Properties

		//This over-ride is set so that serialization will be correctly done
		//see MSDN article: Q307553
		[DefaultValue(typeof(Size), "160, 21")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size = value;
			}
		}


		//This over-ride is set so that serialization will not done
		//see MSDN article: Q307553
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}


        /// <summary>
		/// This forces us to set a fixed size for this control instead of
		/// auto sizing it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		public new bool AutoSize
		{
			get
			{
				return base.AutoSize;
			}
			set
			{
				base.AutoSize = value;
			}
		}
        

		/// <summary>
		/// This is so that Serialization can take place.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ControlIDString
		{
			get
			{
				// The first read builds the ID from Name and stores it. A later change of Name
				// does not rebuild it.
				IAvsControl This = (IAvsControl)this;
				if (This.ControlID == null)
				{
					This.ControlID = new AvsControlID(this.Name);
				}
				return This.ControlID.ToString();
			}
			set
			{
				IAvsControl This = (IAvsControl)this;
				This.ControlID = new AvsControlID(value); 
			}
		}


		/// <summary>
		/// This is getting the associated label.
		/// </summary>
		public A200CompUILabel Label
		{
			get
			{
				return this.m_label;
			}
			set
			{
				this.m_label = value;
			}
		}


		/// <summary>
		/// Setting the text for the associated label.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LabelText
		{
			get
			{
				return this.Label == null ? String.Empty : this.Label.Text;
			}

			set
			{
				if (this.Label != null)
				{
					this.Label.Text = value;
				}
			}
		}


		/// <summary>
		/// This is use to control the display state of our custom control.
		/// </summary>
		[Browsable(false)]
		public DisplayState DisplayState
		{
			get
			{
				return m_displayState;
			}
			set
			{
				if (m_displayState != value)
				{
					m_displayState = value;
					switch (m_displayState)
					{
						case DisplayState.Editable:
							base.Visible = true;
							base.Enabled = true;
							break;
						// Unlike the text box, ReadOnly here means visible but disabled.
						case DisplayState.ReadOnly:
							base.Visible = true;
							base.Enabled = false;
							break;
						case DisplayState.Pending:
							// Pending and Unapplicable discard the item list. After leaving them, the
							// list must be refilled, for example with FillFromList, before an
							// index or item can be selected. Unsupported keeps the items.
							base.Items.Clear();
							base.Items.Add("--");
							base.Text = "--";
							base.Visible = true;
							base.Enabled = false;
							break;
						case DisplayState.Unapplicable:
							base.Items.Clear();
							base.Visible = true;
							base.Enabled = false;
							break;
						case DisplayState.Unsupported:
							base.Visible = false;
							break;

                        default:
                            Debug.Assert(false, "Missing Case - DisplayState");
                            break;
					}
				}

				if (this.Label != null)
					this.Label.DisplayState = value;
			}
		}


        /// <summary>
        /// Depreciated, Use SelectedIndex of normal combobox
        /// </summary>
        [Obsolete("We have now override the SelectedIndex, So its advisable that instead of using the property use SelectedIndex.", false)]
        public int SafeSelectedIndex
        {
            set
            {
                // Goes through the SelectedIndex override, so the same state and range checks
                // apply.
                this.SelectedIndex = value;
            }
        }

		/// <summary>
        /// This overrides the behavior of the selected index property, as it
		/// does not encourage the addition of garbage to the call stack.
		/// </summary>
		public override int SelectedIndex
		{
			// Selection changes are ignored while Pending, Unapplicable or Unsupported. ReadOnly still
			// accepts them.
			set
			{
				//Check for control is inactive or invadlied state then just return
				if (m_displayState == DisplayState.Pending ||
					m_displayState == DisplayState.Unapplicable ||
					m_displayState == DisplayState.Unsupported)
					return;

				//Bug:16247 - Fix applied for IDLOADINGPOP ReadOnlyCombo Box
				if (value < base.Items.Count && value > -2)
				{
					base.SelectedIndex = value;
				}
			}
			get
			{
				return base.SelectedIndex;
			}
		}


		/// <summary>
        /// This overrides the behavior of the selected index property, as it
		/// does not encourage the addition of garbage to the call stack.
		/// </summary>
		public object SafeSelectedItem
		{
			set
			{
				//Check for control is inactive or invadlied state then just return
				if (m_displayState == DisplayState.Pending ||
					m_displayState == DisplayState.Unapplicable ||
					m_displayState == DisplayState.Unsupported)
					return;

				//This check is made to only seleect item when the combo
				// box has some items seleceted
				//Bug:16247 - Fix applied for IDLOADINGPOP ReadOnlyCombo Box
				// An item the list lacks leaves the selection as it is, as on Windows (Mono's combo box clears it).
				if (this.Items.Count > 0 && this.Items.Contains(value))
					base.SelectedItem = value;
			}
		}
		#endregion /--/

		#region --- Methods

		/// <summary>
		/// This sets the items collection of a list box given a collection   
		/// </summary>
		/// <param name="items">collection</param>
		public void FillFromList(System.Collections.ObjectModel.ReadOnlyCollection<string> items)
		{
			try
			{
				this.SuspendLayout();
				base.Items.Clear();
				// A null collection throws here. The finally block still resumes layout. No
				// display state is checked, so filling while Pending replaces the "--" item.
				for (int i = 0; i < items.Count; i++)
				{
					base.Items.Add(items[i]);
				}
				//Bug:18712 display only 8 columns with a Scroll Bar
				if (base.Items.Count * 30 >= 240)
				{
					base.DropDownWidth = base.Width + 30;
				}
			}
			finally
			{
				this.ResumeLayout();
			}
		}

		#endregion /--/
	}


	/// <summary>
	/// This is the default serious separator.
	/// </summary>
	public class A200CompUISeparator : XSeparator
	{
		#region --- Data Members

		private DisplayState m_displayState = DisplayState.Editable;

		#endregion /--/

		#region --- Public Methods

		public A200CompUISeparator()
		{
			// Keep in step with the DefaultValue on Size. The designer leaves Size out of
			// generated code when it equals that value.
			this.Size = new Size(160, 21);
			this.Font = RalsanexFont.Tahoma9Regular;
		}

		#endregion /--/

		#region --- Control Properties

		//This over-ride is set so that serialization will be correctly done
		//see MSDN article: Q307553
		[DefaultValue(typeof(Size), "160, 21")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size = value;
			}
		}

		//This over-ride is set so that serialization will not done
		//see MSDN article: Q307553
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}


		/// <summary>
		/// This is use to control the display state of our custom control.
		/// </summary>
		[Browsable(false)]
		public virtual DisplayState DisplayState
		{
			get
			{
				return m_displayState;
			}
			set
			{
				if (m_displayState != value)
				{
					m_displayState = value;
					switch (m_displayState)
					{
						case DisplayState.Editable:
						case DisplayState.ReadOnly:
						case DisplayState.Pending:
							base.Visible = true;
							base.Enabled = true;
							break;

						// Unapplicable disables the separator. Pending counts as an active state here.
						case DisplayState.Unapplicable:
							base.Visible = true;
							base.Enabled = false;
							break;

						case DisplayState.Unsupported:
							base.Visible = false;
							break;

                        default:
                            Debug.Assert(false, "Missing Case - DisplayState");
                            break;
					}
				}
			}
		}

		#endregion /--/
	}

	/// <summary>
	/// This is a special purpose group box that provide es the formating
	/// and serializatio attributes that are definednfor the display
	/// style.
	/// </summary>
	public class A200CompUIGroupBox : XGroupBox
	{
		#region --- Data Members

		private DisplayState m_displayState = DisplayState.Editable;

		#endregion /--/

		#region --- Public Methods

		/// <summary>
		/// Simple constructor to setup a few display properties.
		/// </summary>
		public A200CompUIGroupBox()
		{
			// Keep in step with the DefaultValue on Size, 160 by 80 here. The designer leaves Size
			// out of generated code when it equals that value.
			this.Size = new Size(160, 80);
			this.Font = RalsanexFont.Tahoma9Regular;

		    // TabStop off and Selectable cleared keep the group box from taking focus.
		    this.TabStop = false;
			this.SetStyle(ControlStyles.Selectable, false);
		}

		#endregion /--/

		#region --- Control Properties

		//This over-ride is set so that serialization will be correctly done
		//see MSDN article: Q307553
		[DefaultValue(typeof(Size), "160, 80")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public new Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				base.Size = value;
			}
		}

		//This over-ride is set so that serialization will not done
		//see MSDN article: Q307553
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}


		/// <summary>
		/// This is so that Serialization can take place.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ControlIDString
		{
			get
			{
				// The first read builds the ID from Name and stores it. A later change of Name
				// does not rebuild it.
				IAvsControl This = (IAvsControl)this;
				if (This.ControlID == null)
				{
					This.ControlID = new AvsControlID(this.Name);
				}
				return This.ControlID.ToString();
			}
			set
			{
				IAvsControl This = (IAvsControl)this;
				This.ControlID = new AvsControlID(value);
			}
		}


		/// <summary>
		/// This is use to control the display state of our custom control.
		/// </summary>
		[Browsable(false)]
		public virtual DisplayState DisplayState
		{
			get
			{
				return m_displayState;
			}
			set
			{
				if (m_displayState != value)
				{
					m_displayState = value;
					switch (m_displayState)
					{
						case DisplayState.Editable:
						case DisplayState.ReadOnly:
						case DisplayState.Pending:
							base.Visible = true;
							base.Enabled = true;
							break;

						// Disabling the group box also disables every child control.
						case DisplayState.Unapplicable:
							base.Visible = true;
							base.Enabled = false;
							break;

						case DisplayState.Unsupported:
							base.Visible = false;
							break;

                        default:
                            Debug.Assert(false, "Missing Case - DisplayState");
                            break;
					}
				}
			}
		}

		#endregion /--/
	}
}
