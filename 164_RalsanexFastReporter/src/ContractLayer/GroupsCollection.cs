using System;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// A measurement's data: its sections by position or by name; a missing name gives null.
    /// </summary>
    public class GroupsCollection : BaseCollection<Groups>
    {
        public Groups this[String name]
        {
            get
            {
                var index = Indexof(name);
                return index == -1 ? null : this[index];
            }
            set
            {
                // A name not there yet adds the section.
                var index = Indexof(name);
                if (index == -1)
                    Add(value);
                else
                    this[index] = value;
            }
        }

        public override Int32 Indexof(String name)
        {
            for (var i = 0; i < Count; i++)
            {
                if (this[i] != null && this[i].Name == name)
                {
                    return i;
                }
            }

            return -1;
        }

        public override BaseCollection<Groups> Clone()
        {
            var collection = new GroupsCollection();
            foreach (var groups in this)
            {
                collection.Add(groups == null ? null : new Groups(groups.Name, (GroupCollection)groups.GroupsList.Clone()));
            }

            return collection;
        }
    }
}
