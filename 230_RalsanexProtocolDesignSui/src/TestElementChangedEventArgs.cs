/*
 * Immutable carrier for a test-document notification: the affected node, its old and new parent,
 * and the action that caused it. The three-node constructor sets the action to NO_ACTION.
 * TestDocument fills the parent slots loosely; for example, it puts the edit element in NewParent
 * for edit-position events.
 */
using System;
using System.Xml; 


namespace Ralsanex.Protocol.Design.Sui
{
	/// <summary>
	/// TestElementChangedEventArgs 
	/// </summary>
	public class TestElementChangedEventArgs
	{ 
		private TestElementChangedAction action ;
		private XmlNode	node ;
		private XmlNode	oldParent;
		private XmlNode	newParent;
    public TestElementChangedEventArgs(XmlNode node,
      XmlNode oldParent,
      XmlNode newParent,
      TestElementChangedAction action)
    {
      this.node=node;
      this.oldParent=oldParent;
      this.newParent=newParent;
      this.action=action;
    }
    public TestElementChangedEventArgs(XmlNode node,
      XmlNode oldParent,
      XmlNode newParent)
    {
      this.node=node;
      this.oldParent=oldParent;
      this.newParent=newParent;
      this.action=TestElementChangedAction.NO_ACTION;
    }
    public TestElementChangedAction Action
    {
      get
      {
        return action;
      }
    }
    public XmlNode Node
    {
      get
      {
        return node;
      }
    }
    public XmlNode OldParent
    {
      get
      {
        return oldParent;
      }
    }
    public XmlNode NewParent
    {
      get
      {
        return newParent;
      }
    }
	}
}
