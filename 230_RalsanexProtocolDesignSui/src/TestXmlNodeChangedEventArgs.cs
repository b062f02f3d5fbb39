/*
 * Event data for a node change in a test document: the node, its old and new parent, and the
 * XmlNodeChangedAction are fixed by the constructor and exposed read-only.
 */
using System;
using System.Xml;
using Ralsanex.Kernos.UI.Controls.Win;

namespace Ralsanex.Protocol.Design.Sui {
	/// <summary>
	/// Event data for a change of a node in a test document.
	/// </summary>
	public class TestXmlNodeChangedEventArgs : System.EventArgs {

	#region private attibutes
	private XmlNodeChangedAction action;
	private XmlNode node ;
	private XmlNode oldParent;
	private XmlNode newParent ;
	#endregion
	#region public accessors
	/// <summary>
	/// The only property with a setter, so it can change after construction.
	/// </summary>
	public  AttributeChangedScope ActionScope {
		get { return m_ActionScope;}
		set { m_ActionScope = value;}
	}
	public  XmlNodeChangedAction Action {
		get { return  action;}
	}
	public  XmlNode Node {
		get { return  node;}
	}
	public  XmlNode OldParent {
		get { return  oldParent;}
	}
	public  XmlNode NewParent {
		get { return  newParent;}
	}
	#endregion
	/// <summary>
	/// Defaults to CHANGE_ALL when the sender does not narrow the scope.
	/// </summary>
	private AttributeChangedScope m_ActionScope = AttributeChangedScope.CHANGE_ALL;
		public TestXmlNodeChangedEventArgs (XmlNode node, XmlNode oldParent ,XmlNode  newParent,XmlNodeChangedAction action) {
			this.node = node ;
			this.oldParent = oldParent ;
			this.newParent = newParent ;
			this.action = action ;
		}
	}
}
