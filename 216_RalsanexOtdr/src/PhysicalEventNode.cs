/*
 * Models the events of a trace as a tree of nodes: each node holds one PhysicalEvent, a collection
 * of following nodes and a link back to its preceding node. The back link is not a data member, so
 * after deserialization it is rebuilt by a breadth-first walk that points each child at its
 * parent. Cloning copies the whole subtree below a node. The enumerator yields every node
 * reachable through the next-node lists, following the chain of first children ahead of other
 * branches.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Ralsanex.Otdr
{
	[Serializable]
	[DataContract(Name = "OtdrPhysicalEventNode")]
	public class PhysicalEventNode : ICloneable, IDeserializationCallback
	{
		/// <summary>
		/// The next-node list starts empty and the setter rejects null; deserialization may skip
		/// this constructor, which OnDeserialized covers.
		/// </summary>
		public PhysicalEventNode()
		{
			this.nextPhysicalEventNodeList = new PhysicalEventNodeCollection();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void OnDeserialization(Object sender)
		{
			// Passes a default context so the binary-serialization callback reuses the
			// data-contract handler.
			this.OnDeserialized(new StreamingContext());
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[OnDeserialized]
		internal void OnDeserialized(StreamingContext context)
		{
			// Data-contract deserialization does not run constructors, so the list is missing when
			// no element was serialized.
			if (nextPhysicalEventNodeList == null)
			{
				nextPhysicalEventNodeList = new PhysicalEventNodeCollection();
			}

			// Previous links are not serialized, so they are restored from the deserialized next
			// lists.
			UpdatePreviousPhysicalEventNode();
		}

		#region ICloneable Members

		public virtual object Clone()
		{
			// MemberwiseClone leaves the event and next list shared with the original;
			// CloneReferenceMembers runs on the copy to separate them.
			PhysicalEventNode result = (PhysicalEventNode)this.MemberwiseClone();
			result.CloneReferenceMembers();

			return result;
		}

		protected virtual void CloneReferenceMembers()
		{
			// The copy becomes the root of its own tree, with no link back into the original.
			previousPhysicalEventNode = null;

			PhysicalEventNodeCollection oldNextPhysicalEventNodeList = nextPhysicalEventNodeList;
			nextPhysicalEventNodeList = new PhysicalEventNodeCollection();
			nextPhysicalEventNodeList.AddRange(oldNextPhysicalEventNodeList);

			#region clones the next nodes in scope (that is, all nodes in front of itself in the node list)

			// Breadth-first pass. Each visited node clones its own event, then replaces every
			// child with a fresh node that points back to it but still shares the original child's
			// event and next list. Those shared references are replaced when the fresh node is
			// visited in turn, so the subtree ends up fully copied and the original is left
			// unchanged.
			List<PhysicalEventNode> allNodesList = new List<PhysicalEventNode>();
			allNodesList.Add(this);
			for (int iter = 0; iter < allNodesList.Count; iter++)
			{
				PhysicalEventNode currentNode = allNodesList[iter];

				if (currentNode.PhysicalEvent != null)
				{
					currentNode.PhysicalEvent = (Ralsanex.Otdr.PhysicalEvent)currentNode.PhysicalEvent.Clone();
				}

				for (int i = 0; i < currentNode.nextPhysicalEventNodeList.Count; i++)
				{
					PhysicalEventNode nextNode = currentNode.nextPhysicalEventNodeList[i];
					PhysicalEventNode clonedNode = new PhysicalEventNode();
					clonedNode.previousPhysicalEventNode = currentNode;
					clonedNode.physicalEvent = nextNode.physicalEvent;
					clonedNode.nextPhysicalEventNodeList.AddRange(nextNode.nextPhysicalEventNodeList);
					currentNode.nextPhysicalEventNodeList[i] = clonedNode;
					allNodesList.Add(clonedNode);
				}
			}

			#endregion
		}

		#endregion

		private PhysicalEventNode previousPhysicalEventNode = null;
		[XmlIgnoreAttribute()]
		public PhysicalEventNode PreviousPhysicalEventNode
		{
			get { return previousPhysicalEventNode; }
			set { previousPhysicalEventNode = value; }
		}

		private PhysicalEvent physicalEvent = null;
		[DataMember(IsRequired = false)]
		public PhysicalEvent PhysicalEvent
		{
			get { return physicalEvent; }
			set { physicalEvent = value; }
		}

		private PhysicalEventNodeCollection nextPhysicalEventNodeList;
		[DataMember(IsRequired = false)]
		public PhysicalEventNodeCollection NextPhysicalEventNodeList
		{
			get { return nextPhysicalEventNodeList; }
			set
			{
				if (value == null)
					throw new ArgumentNullException();

				nextPhysicalEventNodeList = value;
			}
		}

		/// <summary>
		/// Updates the references of all PreviousEventNodes
		/// It's a good idea to run this method after setting up the trace or whenever this method might be needed
		/// </summary>
		public void UpdatePreviousPhysicalEventNode()
		{
			// Breadth-first walk from this node; this node's own previous link is left as it is.
			List<PhysicalEventNode> allNodesList = new List<PhysicalEventNode>();

			allNodesList.Add(this);

			for (int iter = 0; iter < allNodesList.Count; iter++)
			{
				PhysicalEventNode currentNode = allNodesList[iter];
				foreach (PhysicalEventNode nextEventNode in currentNode.NextPhysicalEventNodeList)
				{
					nextEventNode.PreviousPhysicalEventNode = currentNode;
					allNodesList.Add(nextEventNode);
				}
			}
		}


		/// <summary>
		/// Returns an iterator over the nodes connected to this node.
		/// Notice that this node will also be returned in the iterator
		/// </summary>
		public IEnumerable<PhysicalEventNode> GetPhysicalNodeEnumerator()
		{
			return GetPhysicalNodeEnumerator(true);
		}

		/// <summary>
		/// Returns an iterator over the nodes connected to this node.
		/// </summary>
		/// <param name="includeStartNode">if false, then the current node won't get included in the iterator</param>
		public IEnumerable<PhysicalEventNode> GetPhysicalNodeEnumerator(Boolean includeStartNode)
		{
			// The iterator is lazy, so this check and the walk run only when enumeration begins.
			if (includeStartNode)
				yield return this;

			// Holds child lists still to be emitted; a list is added only when non-empty, so
			// curNodeList[0] always exists.
			List<PhysicalEventNodeCollection> TreeLayerNodeList = new List<PhysicalEventNodeCollection>();
			if (this.NextPhysicalEventNodeList.Count > 0)
				TreeLayerNodeList.Add(this.NextPhysicalEventNodeList);

			// All siblings in a list are yielded together. The children of later siblings go to
			// the end, but the first child's children are inserted right after the current list.
			// For root R with children A and B, where A has A1 and B has B1, the order is R, A, B,
			// A1, B1, and A1's children would come before B1.
			for (Int32 TreeLayerIndex = 0; TreeLayerIndex < TreeLayerNodeList.Count; TreeLayerIndex++)
			{
				PhysicalEventNodeCollection curNodeList = TreeLayerNodeList[TreeLayerIndex];
				yield return curNodeList[0];

				for (Int32 i = 1; i < curNodeList.Count; i++)
				{
					yield return curNodeList[i];
					if (curNodeList[i].NextPhysicalEventNodeList.Count > 0)
						TreeLayerNodeList.Add(curNodeList[i].NextPhysicalEventNodeList);
				}

				if (curNodeList[0].NextPhysicalEventNodeList.Count > 0)
					TreeLayerNodeList.Insert(TreeLayerIndex + 1, curNodeList[0].NextPhysicalEventNodeList);
			}
		}
	}
}
