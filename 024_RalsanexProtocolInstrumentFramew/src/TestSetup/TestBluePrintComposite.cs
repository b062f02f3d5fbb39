/*
 * A blueprint node that holds its children in a hash set, relying on the component's node-ID and
 * output-ID equality. AddChild sets the child's parent link before storing the child. The copy
 * constructor rebuilds the subtree by copying each child recursively and adding the copies, so
 * every copied child points to the new parent. Contains searches the whole subtree, not only
 * direct children.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
	internal class TestBluePrintComposite : TestBluePrintComponent, ITestBluePrintComposite, ITestBluePrintComponent, ITestBluePrintElement
	{
		private readonly HashSet<ITestBluePrintComponent> m_child;

		#region ctors
		internal TestBluePrintComposite(ITestCanvasNodeId nodeID, ITestFeature testFeature) : base(nodeID,testFeature)
		{
			m_child = new HashSet<ITestBluePrintComponent>();
		}

		internal TestBluePrintComposite(TestBluePrintComposite composite, bool includingTmNodeAssociation):base(composite, includingTmNodeAssociation)
		{
			m_child = new HashSet<ITestBluePrintComponent>();
			foreach (ITestBluePrintComponent component in composite.m_child)
			{
				((ITestBluePrintComposite)this).AddChild(component.Copy(includingTmNodeAssociation));
			}

			((ITestBluePrintComponent)this).InitFromCopy(composite);
		}
		#endregion

		#region ITestBluePrintComposite Members

		void ITestBluePrintComposite.AddChild(ITestBluePrintComponent child)
		{
			if (child == null)
			{
				Guard.Throw(new System.NullReferenceException("Invalid child"));
			}

			// The parent link is set even when an equal child is already present and Add leaves
			// the set unchanged.
			child.SetAsParent(this);
			m_child.Add(child);
		}

		void ITestBluePrintComposite.RemoveChild(ITestBluePrintComponent child)
		{
			// Removal matches by Equals and GetHashCode, so an equal but distinct object also
			// removes the stored child; the removed child's parent link is left as it was.
			if(!m_child.Remove(child))
			{
				Guard.Throw(new System.ArgumentException("Child not under this component"));
			}
		}

		HashSet<ITestBluePrintComponent>.Enumerator ITestBluePrintComposite.GetChildEnumerator()
		{
			return m_child.GetEnumerator();
		}

		bool ITestBluePrintComposite.Contains(ITestBluePrintComponent component)
		{
			if (component == null)
			{
				return false;
			}
			
			foreach (var child in m_child)
			{
				// Recursing into composite children makes the search depth-first over the subtree.
				if (child.Equals(component) || ((child is ITestBluePrintComposite) && (((ITestBluePrintComposite) child).Contains(component))))
				{
					return true;
				}
			}

			return false;
		}

		int ITestBluePrintComposite.GetNumberOfChild()
		{
			return m_child.Count;
		}

		bool ITestBluePrintComposite.HasSameChilds(ITestBluePrintComposite comparedNode)
		{
			// Returns true when every child of comparedNode equals some child of this node; an
			// empty comparedNode gives true.
			foreach (ITestBluePrintComponent comparedNodeChild in ((TestBluePrintComposite) comparedNode).m_child)
			{
				bool found = false;
				// A fresh enumerator for each compared child makes this a nested scan. For
				// example, three children on each side take up to nine Equals calls.
				HashSet<ITestBluePrintComponent>.Enumerator childEnum = m_child.GetEnumerator();
				while (childEnum.MoveNext())
				{
					if (childEnum.Current.Equals(comparedNodeChild))
					{
						found = true;
						break;
					}

				}
				if (!found)
				{
					return false;
				}
			}
			return true;
		}

		ITestBluePrintComponent ITestBluePrintComponent.Copy(bool includingTmNodeAssociation)
		{
			return new TestBluePrintComposite(this, includingTmNodeAssociation);
		}
		#endregion
	}
}
