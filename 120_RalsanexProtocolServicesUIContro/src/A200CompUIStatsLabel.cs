namespace Ralsanex.Protocol.Services.UI.Controls
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Ralsanex.Kernos.Windows.Controls;
	using Ralsanex.Kernos.UI.Framework.Controls;
	using Ralsanex.Kernos.UI.Automation;

	/// <summary>
	/// <see cref="A200CompUIStatsLabel"/> provides a label for compound-statistic values that follows a <see cref="DisplayState"/>.
	/// </summary>
	public class A200CompUIStatsLabel : XLabel, IAvsControlRegistrationEntry
	{
		#region IAvsControlRegistrationEntry Members

		// Registered once under ControlID, as XGroupBox; AvsRegistrationName is the base's.
		bool m_isRegister;
		System.EventHandler m_disconnectedEvent;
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

		/// <summary>
		/// Placeholder text shown while data is pending.
		/// </summary>
		private const string PENDING = "--" ;

		private DisplayState			m_displayState = DisplayState.Editable ;




		public A200CompUIStatsLabel() : base()
		{
			// OVERRIDE DEFAULT BEHAVIOURS
			AutoSize = false ;
			// Defaults must match the DefaultValue attributes on the redeclared Size and AutoSize
			// so the designer omits unchanged values.
			Size = new Size(160,21) ;
			Font = RalsanexFont.Tahoma9Regular ;
			TabStop = false ;
		}

		
		#region Public Properties
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(typeof(Size), "160, 21")]
		public new Size Size
		{
			get	{ return base.Size ; }
			set { base.Size = value ; }
		}
		
		public new Font Font
		{
			get { return base.Font ;}
			set { base.Font = value ; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		public new bool AutoSize
		{
			get
			{
				return base.AutoSize ;
			}
			set
			{
				base.AutoSize = value ;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true)]
		public string ControlIDString
		{
			get
			{
				// Creates the control ID from Name on first read when none has been assigned.
				if( ((IAvsControl)this).ControlID == null )
				{
					((IAvsControl)this).ControlID = new AvsControlID(Name) ;
				}
				return ((IAvsControl)this).ControlID.ToString() ;
			}
			set
			{
				((IAvsControl)this).ControlID = new AvsControlID(value) ;
			}
		}

		[Browsable(false)]
		public DisplayState DisplayState
		{
			get { return m_displayState ; }
			set 
			{
				if( m_displayState != value )
				{
					m_displayState = value ;
					switch( m_displayState ) 
					{
						case DisplayState.Editable:
							Visible = true ;
							Enabled = true ; 
							break ;

						case DisplayState.ReadOnly:
							Visible = true ;
							Enabled = true ;
							break ;

						case DisplayState.Pending :
							// Written through base.Text because the overridden setter ignores
							// changes while Pending.
							base.Text = PENDING ;
							Visible = true ;
							Enabled = true ;
							break ;

						case DisplayState.Unapplicable :
							Visible = true ;
							Enabled = false ;
							break ;

						case DisplayState.Unsupported :
							// Unsupported changes only visibility; Enabled keeps its previous value.
							Visible = false ;
							break ;
					}
				}
			}
		}
		/// <summary>Overrides the default behaviour to ignore any request to update 
		/// this label's text IF it is displaying data in pending or disabled
		/// mode.</summary> <seealso cref="DisplayState"/>
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Updates are dropped, not deferred, while Pending or Unapplicable, so a
				// value arriving then is lost and must be set again after the state changes.
				if(DisplayState == DisplayState.Pending || DisplayState == DisplayState.Unapplicable) return;
				if(base.Text != value)
				{
					base.Text = value ;
				}
			}
		}
		#endregion
	}
}
