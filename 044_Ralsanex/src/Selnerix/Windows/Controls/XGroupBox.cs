/*
 * A GroupBox that offers dialog keys to a NavigableContainerManager before handling them itself,
 * and supplies its own accessibility object. It exposes itself to an Avs automation registry
 * through IAvsLabel and IAvsControlRegistrationEntry. The control ID is assigned from outside and
 * serves as the key when Register and Unregister call the registry. m_isRegister records whether
 * the control is currently registered, and Connected reports that flag. Flash is not supported.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Selnerix.Windows.Controls
{
	public class XGroupBox : GroupBox, IAvsLabel, IAvsControlRegistrationEntry
	{
		private Container components = null;
		private NavigableContainerManager m_navigableContainerManager;

		public XGroupBox()
		{
			InitializeComponent();
			m_navigableContainerManager = new NavigableContainerManager(this);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
					m_navigableContainerManager.Dispose();
					m_navigableContainerManager = null;
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// When the manager handles the key, returning true stops the base GroupBox from
			// processing it.
			if (m_navigableContainerManager.ProcessDialogKey(keyData))
			{
				return true;
			}

			return base.ProcessDialogKey(keyData);
		}

		protected sealed override AccessibleObject CreateAccessibilityInstance()
		{
			return new XGroupBoxAccessibilityObject(this);
		}
        
		#region IAvsLabel Members

		string IAvsLabel.Text
		{
			get
			{
				return this.Text;
			}
		}

		bool IAvsControl.Enabled
		{
			get { return this.Enabled; }
		}

		bool IAvsControl.Visible
		{
			get { return this.Visible; }
		}

		#endregion

		#region IAvsControl Members

		private AvsControlID m_avsControlID = null;     //Will be passed externally
		IAvsControlID IAvsControl.ControlID
		{
			get
			{
				return this.m_avsControlID;
			}

			set
			{ 
				// The cast throws InvalidCastException for any IAvsControlID that is not an
				// AvsControlID; null passes through.
				m_avsControlID = (AvsControlID)value;
			}
		}

		void IAvsControl.Flash()
		{
			throw new NotSupportedException();
		}
		#endregion

		#region IAvsControlRegistrationEntry Members

		private bool m_isRegister = false;

		void IAvsControlRegistrationEntry.Register(IAvsControlRegistration registration)
		{
			// A repeat Register while already registered does nothing. This check runs before the
			// null check, so a null registration is accepted in that case.
			if (m_isRegister == true)
				return;

			if (registration == null)
			{
				throw new ArgumentNullException("registration", "Instance of IAvsControlRegistration cannot be NULL");
			}

			registration.RegisterControl(this.m_avsControlID,this);

			m_isRegister = true;
		}

		void IAvsControlRegistrationEntry.Unregister(IAvsControlRegistration registration)
		{
			if (registration == null)
			{
				throw new ArgumentNullException("registration", "Instance of IAvsControlRegistration cannot be NULL");
			}

			// Unregister throws on null even when the control is not registered, and otherwise
			// does nothing in that case.
			if (m_isRegister == true) 
			{
				registration.UnregisterControl(this.m_avsControlID);
				m_isRegister = false;
			}

		}

		private string m_avsRegistrationName;
		public string AvsRegistrationName
		{
			get { return m_avsRegistrationName; }
			set { m_avsRegistrationName = value; }
		}

        private bool m_avsExcluded = false;
		[DefaultValue(false)]
		public bool AvsExcluded
		{
			get { return m_avsExcluded; }
			set { m_avsExcluded = value; }
		}

		bool IAvsControlRegistrationEntry.Connected
		{
			get { return m_isRegister; }
		}

		private event EventHandler m_disconnectedEvent;
		event EventHandler IAvsControlRegistrationEntry.Disconnected
		{
			add
			{
				m_disconnectedEvent += value;
			}
			remove
			{
				m_disconnectedEvent -= value;
			}
		}

		#endregion
	}
}
