namespace Ralsanex.Protocol.Design.Sui
{

	using System;
	using System.Collections;
	using System.Xml;
	using Ralsanex.Kernos.Globalization;
	

	/// <summary>
	/// XML attribute that also carries editor metadata: how the value is shown, and whether it is
	/// visible and editable.
	/// </summary>
	public class TestAttribute : XmlAttribute
	{
		public enum ATTRIBUT_TYPE 
		{
			LIST,       // The attribute consist in a list of value.
			NUMERIC,    // The attribute consist in a numeric value.
			BOOLEAN,    // The attribute consist in a boolean value.
			STRING,     // The attribute consist in a string value.
			ON_OFF,		// The attribute consist in an on/off value.
			SEPARATOR   // The attribute is a separator.
		};
		

		/// <summary>
		/// Both flags default to true, so a new attribute is shown and editable until told
		/// otherwise.
		/// </summary>
		protected bool							m_Enabled = true;	// Whether the property is editable
		protected bool							m_Visible = true;   // Whether the property is visible in graphical mode

		// Used in LIST mode
		private Hashtable						m_Value=new Hashtable();						// {TranslationItem(Value),String ToolTipText}; For ATTRIBUT_TYPE.LIST
		
		/// <summary>
		/// New attributes default to LIST, so a caller must set AttributeType for any other kind.
		/// </summary>
		private TestAttribute.ATTRIBUT_TYPE		m_AttributeType=TestAttribute.ATTRIBUT_TYPE.LIST;	// The type of this attribut

		protected string						m_UITestAttributeName = null;

#region constructor/destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public TestAttribute (string prefix, string localname, string nsURI, XmlDocument doc):base(prefix, localname, nsURI, doc)
		{

		}
#endregion

#region public methods/properties

		public string  UITestAttributeName
		{
			get { return m_UITestAttributeName;  }
			set { m_UITestAttributeName = value; }
		}

		/// <summary>
		/// The attribute type determine the possible way to represent this property.
		/// i.e : LIST, NUMERIC, BOOLEAN, STRING, etc. 
		/// </summary>
		public TestAttribute.ATTRIBUT_TYPE	AttributeType
		{
			get { return m_AttributeType; }
			set { m_AttributeType=value; }
		}
		
		/// <summary>
		/// Is this attribute visible in graphical mode.
		/// </summary>
		public virtual bool	Visible
		{
			get { return m_Visible;  }
			set { m_Visible=value; }
		}
		
		/// <summary>
		/// Is this attribute editable.
		/// </summary>
		public virtual bool	Enabled
		{
			get { return m_Enabled;  }
			set { m_Enabled=value; }
		}
		
#endregion 

	}
}
