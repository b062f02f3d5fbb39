/*
 * Keeps committees in insertion order and adds key lookups. The string indexer returns the first
 * committee whose Key equals the given key, or null when none does. The standard lookups ask each
 * committee's Standards in list order and stop at the first hit, so when two committees share a
 * standard key, the earlier committee wins.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Serialization;

using Ralsanex.Oltsx.Properties;

namespace Ralsanex.Oltsx.Thresholds
{
	#region CommitteeCollection class

	[Serializable]
	public class CommitteeCollection : Collection<Committee>
	{
		#region Public constructors

		public CommitteeCollection() { }

		public CommitteeCollection(IList<Committee> list)
			: base(list)
		{

		}

		#endregion

		#region Other members
		public Committee this[string key]
		{
			get { return this.Items.FirstOrDefault(i => i.Key == key); }
		}

		public Standard FindStandardByKey(string key)
		{
			foreach (Committee committee in this.Items)
			{
				Standard standard = committee.Standards[key];
				if (standard != null)
					return standard;
			}
			return null;
		}

		public bool StandardKeyExists(string key)
		{
			foreach (Committee committee in this.Items)
			{
				if (committee.Standards.KeyExists(key))
					return true;
			}
			return false;
		}

		public void Sort()
		{
			// Sorts a copy using Committee's own comparison, then refills the same backing list,
			// so anything holding Items sees the new order.
			List<Committee> list = new List<Committee>(Items);
			list.Sort();

			Items.Clear();
			foreach (Committee item in list)
			{
				Items.Add(item);
			}
		}

		#endregion
	}
	#endregion //CommitteeCollection class
}
