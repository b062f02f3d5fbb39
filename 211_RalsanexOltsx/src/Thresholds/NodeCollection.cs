/*
 * Holds nodes in insertion order. Sort sorts a copy by Node's own comparison, then refills the
 * same backing list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Oltsx.Thresholds
{
	public class NodeCollection : Collection<Node>
	{
		#region Public constructors

		public NodeCollection() { }

		public NodeCollection(IList<Node> list)
			: base(list)
		{

		}

		#endregion

		#region Other members

		public void Sort()
		{
			List<Node> list = new List<Node>(Items);
			list.Sort();

			Items.Clear();
			foreach (Node item in list)
			{
				Items.Add(item);
			}
		}

		#endregion
	}
}
