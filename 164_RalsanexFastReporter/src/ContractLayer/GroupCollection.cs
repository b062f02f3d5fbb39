using System;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// Groups by position or by name; a missing name gives null.
    /// </summary>
    public class GroupCollection : BaseCollection<Group>
    {
        public Group this[String name]
        {
            get
            {
                var index = Indexof(name);
                return index == -1 ? null : this[index];
            }
            set
            {
                // Replaces the group of that name (the plug-ins rebuild a group so); as in ResultDataTableCollection,
                // a name that is not there throws rather than adding a group.
                var index = Indexof(name);
                if (index == -1)
                {
                    throw new IndexOutOfRangeException();
                }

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

        public override BaseCollection<Group> Clone()
        {
            var collection = new GroupCollection();
            foreach (var group in this)
            {
                collection.Add(group == null ? null : new Group(group.Name, (FieldCollection)group.Fields.Clone()));
            }

            return collection;
        }
    }
}
