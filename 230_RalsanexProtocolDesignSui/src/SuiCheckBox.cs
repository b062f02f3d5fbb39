using System;
using System.Windows.Forms;

namespace Ralsanex.Protocol.Design.Sui
{
	public class SuiCheckBox : CheckBox
	{
		
		 
	
		 #region attributes
		private SettingElement m_settingElement = null;
		#endregion


		#region constructors
		public SuiCheckBox()
		{
		}
		#endregion

		#region get/set methods
		public SettingElement SettingElement
		{
			get
			{
				return m_settingElement;
			}

			set
			{
				m_settingElement = value;
			}	
		}
		#endregion

		#region Overridden methods
		/// <summary>
		/// Checking IsDisposed covers the common case. The catch still covers a dispose that
		/// happens during base.CreateHandle.
		/// </summary>
		protected override void CreateHandle()
		{
			// The handle may be requested after the control was disposed
			// while the settings are being populated; ignore that case.
			try
			{
				if (!IsDisposed)
				{
					base.CreateHandle();
				}
			}
			catch(System.ObjectDisposedException)
			{
			}
		}

		/// <summary>
		/// Every change, whether from the user or from code, is written straight into the bound
		/// setting element.
		/// </summary>
		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);      
			if (m_settingElement != null)
			{
				m_settingElement.Value = this.Checked;
			}
		}
		
		#endregion
	}
}
