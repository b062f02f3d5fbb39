/*
 * Defines two data contracts: a size criterion, which gives the allowed count of items between a
 * minimum and a maximum size, and a named standard with an optional verdict. All criterion members
 * are required, including the text forms of both sizes.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
    [Serializable]
    [DataContract(Name = "SizeCriterion")]
    public class SizeCriterion
    {
        private double _maxSize;
        private double _minSize;

        /// <summary>
        /// Unsigned, so the contract cannot carry a negative index.
        /// </summary>
        [DataMember(IsRequired = true)]
        public uint Index { get; set; }

        /// <summary>
        /// The setter stores the value unchanged and does not check it against MinimumSize.
        /// </summary>
        [DataMember(IsRequired = true)]
        public double MaximumSize
        {
            get { return _maxSize; }
            set
            {
                _maxSize = value;
            }
        }

        [DataMember(IsRequired = true)]
        public double MinimumSize
        {
            get { return _minSize; }
            set
            {
                _minSize = value;
            }
        }

        [DataMember(IsRequired = true)]
        public int AllowedCount { get; set; }

        [DataMember(IsRequired = true)]
        public string FormattedMaxSize { get; set; }

        [DataMember(IsRequired = true)]
        public string FormattedMinSize { get; set; }
    }

    /// <summary>
    /// The DataContract attribute makes DataContractSerializer honour the DataMember marks on
    /// this class.
    /// </summary>
    [Serializable]
    [DataContract(Name = "StandardInfo")]
    public class StandardInfo
    {
        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        [DataMember(IsRequired = false)]
        public Enums.Verdict Verdict { get; set; }
    }
}
