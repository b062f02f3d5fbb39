/*
 * Exposes one Connection of a ConnectionsCol as a property, so a property grid can show each
 * connection as its own read-only row. The descriptor keeps the collection and an index, not the
 * Connection itself, so each getter looks the item up again at m_index and sees the item stored
 * there at that moment.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	/// <summary>
	/// Describes a single connection of a ConnectionsCol as a property.
	/// </summary>
	public class ConnectionPropertyDescriptor : PropertyDescriptor 
	{  	
		#region Declarations
		private ConnectionsCol m_ConnCol; 
		private int m_index;
		#endregion

		#region Constructors
		//Override the PropertyDescriptor constructor 
		public ConnectionPropertyDescriptor(ConnectionsCol NewItem, int index) : 
			base("#" + index.ToString(), null) 
		{ 
			m_ConnCol = NewItem;
			m_index = index; 
		} 
		#endregion

		#region Properties
		//Overrides of the PropertyDescriptor 
		public override AttributeCollection Attributes 
		{ 
			get 
			{ 
				return new AttributeCollection(null); 
			} 
		} 
			
		public override bool CanResetValue(Object component) 
		{ 
			return true; 
		} 
			
		public override Type ComponentType 
		{ 
			get 
			{ 
				return m_ConnCol.GetType(); 
			} 
		} 
			
		/// <summary>
		/// The shown label has a space while Name has none: index 2 gives "Connection 2" here and
		/// "Connection2" from Name.
		/// </summary>
		public override string DisplayName 
		{ 
			get 
			{ 
				return ("Connection " + m_index);
			} 
		} 
			
		public override bool IsReadOnly 
		{ 
			get 
			{ 
				return true; 
			} 
		}

		public override string Description
		{
			get
			{
				// Builds the tooltip text from both control names: controls named btnA and btnB
				// give "Connects the control 'btnA' to 'btnB'".
				Connection oCon = m_ConnCol[m_index];
				System.Text.StringBuilder b = new System.Text.StringBuilder();
				
				// The text quotes both the source and the target name.
				b.Append("Connects the control '");
				b.Append(oCon.FromCtrl.Name);
				b.Append("' to '");
				b.Append(oCon.ToCtrl.Name);
				b.Append("'");

				return b.ToString();
			}
		}
			
		/// <summary>
		/// The component argument is ignored; the value always comes from the stored collection and
		/// index.
		/// </summary>
		public override object GetValue(Object component) 
		{ 
			return m_ConnCol[m_index]; 
		} 
			
		public override string Name 
		{ 
			get 
			{ 
				return "Connection" + m_index.ToString();
			} 
		} 
			
		public override Type PropertyType 
		{ 
			get 
			{ 
				return m_ConnCol[m_index].GetType(); 
			} 
		}
			
		public override void ResetValue(Object component) 
		{ 
			
		} 
			
		public override bool ShouldSerializeValue(Object component) 
		{ 
			return true;
		} 
			
		/// <summary>
		/// IsReadOnly returns true, so this setter is left empty and values are not written back.
		/// </summary>
		public override void SetValue(Object component, Object value) 
		{ 
		} 
		#endregion
	} 
}
