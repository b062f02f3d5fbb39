/*
 * Holds Connection objects in a CollectionBase list and describes itself to TypeDescriptor as one
 * property per stored connection. Property queries go to the explicit GetProperties, which wraps
 * each index in a ConnectionPropertyDescriptor, so a property grid lists the connections as rows
 * rather than the class's own members. All other ICustomTypeDescriptor members forward to
 * TypeDescriptor with true as the last argument, which returns default metadata and does not call
 * back into this class.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	/// <summary>
	/// A collection of connection objects which will be stored in the BeanConnector control.
	/// </summary>
	[Serializable()] 
	public class ConnectionsCol 
	: CollectionBase, 
	  ICustomTypeDescriptor 
	{ 
		#region Functions 
		public void Add(Connection NewConn) 
		{ 
			List.Add(NewConn); 
		} 
			
		public void Remove(Connection Conn) 
		{ 
			List.Remove(Conn); 
		} 
		#endregion

		//a type-safe property that
		//when passed an index number, retrieves the
		//Connection instance at that location.
		public Connection this[int index]
		{
			get {return (Connection) List[index];}
		}

		public bool Contains(Connection Conn)
		{
			return List.Contains(Conn);
		}


		#region "ICustomTypeDescriptor Logic" 		
		//Added for ICustomTypeDescriptor intergration 
		public TypeConverter GetConverter() 
		{ 
			// Passing true tells TypeDescriptor to skip this ICustomTypeDescriptor implementation;
			// without it the lookup would come back here.
			return 	TypeDescriptor.GetConverter(this, true); 
		} 
			 
		public EventDescriptorCollection GetEvents(Attribute[] attributes) 
		{ 
			return TypeDescriptor.GetEvents(this, attributes, true); 
		} 
			
		EventDescriptorCollection ICustomTypeDescriptor.GetEvents() 
		{ 
			return TypeDescriptor.GetEvents(this, true); 
		} 
			 
		public string GetComponentName() 
		{ 
			return TypeDescriptor.GetComponentName(this, true); 
		} 
			
		/// <summary>
		/// Each descriptor receives this collection as its component.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd) 
		{ 
			return this; 
		} 
			
		public AttributeCollection GetAttributes() 
		{ 	
			return TypeDescriptor.GetAttributes(this, true); 
		} 
			
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes) 
		{ 
			// The attribute filter is ignored, so both overloads return the same per-item list.
			return ((ICustomTypeDescriptor)this).GetProperties(); 
		} 
			
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties() 
		{ 
			PropertyDescriptorCollection oCol = new PropertyDescriptorCollection(null); 
				
			// One descriptor per index in list order: three connections give "#0", "#1" and "#2",
			// shown as Connection 0 to 2. An empty collection returns an empty descriptor
			// collection.
			for (int i = 0; i < List.Count; i++)
			{
				ConnectionPropertyDescriptor oPropDesc = new ConnectionPropertyDescriptor(this, i); 
				oCol.Add(oPropDesc); 
			}
							 
			return oCol; 
		} 
			
		public object GetEditor(Type editorBaseType) 
		{ 
			return 	TypeDescriptor.GetEditor(this, editorBaseType, true); 
		} 
			
		public PropertyDescriptor GetDefaultProperty() 
		{ 
			return 	TypeDescriptor.GetDefaultProperty(this, true); 
		} 
			
		public EventDescriptor GetDefaultEvent() 
		{ 
			return 	TypeDescriptor.GetDefaultEvent(this, true); 
		} 
			
		public string GetClassName() 
		{ 
			return 	TypeDescriptor.GetClassName(this, true);
		}
		#endregion		
	} 
}
