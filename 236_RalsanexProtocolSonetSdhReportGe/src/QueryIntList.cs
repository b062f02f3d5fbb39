using System.Collections;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    /// <summary>
    /// Base class for the lists of ints (enumeration values).
    /// </summary>
    public class QueryIntList : IEnumerable {
        /// <summary>
        /// The size is fixed at construction; indexing outside 0..Count-1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        private readonly int[] data;

        #region Constructor
        /// <summary>
        /// This method is the constructor for the class QueryIntList.
        /// </summary>
        /// <param name="count">Represent the number of data member to store.</param>
        protected internal QueryIntList(int count) {
            data = new int[count];
        }
        #endregion

        public IEnumerator GetEnumerator() {
            return data.GetEnumerator();
        }

        public int Count {
            get {
                return data.Length;
            }
        }

        public int this[int index] {
            get {
                return data[index];
            }
            set {
                data[index] = value;
            }
        }

        protected internal void SetValue(int index, int value) {
            data[index] = value;
        }
    }
}
