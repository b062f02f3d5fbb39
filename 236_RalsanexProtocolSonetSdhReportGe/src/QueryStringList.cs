/*
 * Holds a fixed number of strings in an array sized at construction and prefilled with empty
 * strings. Entries are read and written through the indexer or SetValue, and enumeration walks the
 * array directly. A negative count makes the array allocation throw.
 */
using System.Collections;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryStringList : IEnumerable
    {
        /// <summary>
        /// The reference is readonly but its elements are not; the length never changes after
        /// construction.
        /// </summary>
        private readonly string[] data;

        protected internal QueryStringList(int count)
        {
            this.data = new string[count];

            // Count reads data.Length, so this loop must follow the allocation; it leaves no null
            // entries.
            for (int i = 0; i < this.Count; i++)
            {
                this.data[i] = "";
            }
        }

        public IEnumerator GetEnumerator()
        {
            return this.data.GetEnumerator();
        }

        public int Count
        {
            get { return data.Length; }
        }

        /// <summary>
        /// Out-of-range indexes throw IndexOutOfRangeException from the array access.
        /// </summary>
        public string this[int index]
        {
            get
            {
                return this.data[index];
            }
            set
            {
                this.data[index] = value;
            }
        }

        /// <summary>
        /// Has the same effect as the indexer setter, but is visible only to derived types and this
        /// assembly.
        /// </summary>
        protected internal void SetValue(int index, string value)
        {
            this.data[index] = value;
        }
    }
}
