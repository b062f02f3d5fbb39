using System;

namespace Ralsanex.FastReporter.ContractLayer
{
    /// <summary>
    /// Fields by position or by name (exact match; the first of a repeated name wins, a missing name gives null).
    /// </summary>
    public class FieldCollection : BaseCollection<Field>
    {
        public Field this[String name]
        {
            get
            {
                var index = Indexof(name);
                return index == -1 ? null : this[index];
            }
            set
            {
                var index = Indexof(name);
                if (index == -1)
                {
                    throw new IndexOutOfRangeException();
                }

                this[index] = value;
            }
        }

        public bool Contains(String name)
        {
            return Indexof(name) != -1;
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

        /// <summary>
        /// A copy holding clones of the fields.
        /// </summary>
        public override BaseCollection<Field> Clone()
        {
            var collection = new FieldCollection();
            foreach (var field in this)
            {
                collection.Add(field == null ? null : (Field)field.Clone());
            }

            return collection;
        }
    }
}
