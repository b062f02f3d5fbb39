using System;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	/// <summary>
	/// Contains information about each connection's from and to coordinates.
	/// </summary>
	public class Connection
	{
		#region Properties
		//these are the two controls that are being connected
		private System.Windows.Forms.Control m_FromCtrl;
		private System.Windows.Forms.Control m_ToCtrl;
		
		//the relativity of the cutting position -- 1 is the far end of the line, 0.5 is directly in the middle
		private double m_cuttingPosition = 0.5;
		#endregion

		#region Constructors
		/// <summary>
		/// Both ends start as placeholder controls so painting and Description never meet a null
		/// control before Associate is called.
		/// </summary>
		public Connection()
		{
			m_FromCtrl = new Control();
			m_ToCtrl = new Control();
		}
		#endregion

		#region Properties
		public System.Windows.Forms.Control FromCtrl
		{
			get
			{
				return m_FromCtrl;
			}
			set
			{
				m_FromCtrl = value;
			}
		}

		public System.Windows.Forms.Control ToCtrl
		{
			get
			{
				return m_ToCtrl;
			}
			set
			{
				m_ToCtrl = value;
			}
		}

		public double CuttingPosition
		{
			get
			{
				return m_cuttingPosition;
			}
			set
			{
				// The range check runs before the assignment, so a rejected value leaves the old
				// position in place.
				if (value < 0 || value > 1)
				{
					string s = ResourceHelper.GetString("Exception.ValueOutOfRange0_1");

					throw new ArgumentOutOfRangeException("CuttingPosition", s);
				}

				if (value != m_cuttingPosition)
				{ 
					m_cuttingPosition = value;
				}
			}
		}
		#endregion

		#region Functions
		/// <summary>
		/// Sets both ends at once; nothing here checks for null or for the same control at both
		/// ends.
		/// </summary>
		public void Associate(System.Windows.Forms.Control FromCtrl, System.Windows.Forms.Control ToCtrl)
		{
			try
			{   //set up the two new controls
				m_FromCtrl = FromCtrl;
				m_ToCtrl = ToCtrl;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion
	}

}
