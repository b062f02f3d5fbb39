using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Models.DataContract
{
    /// <summary>
    /// Serializable inspection record for one fiber, with its images and result.
    /// </summary>
    [DataContract(Name = "Fiber")]
    [Serializable]
    public class Fiber
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Fiber"/> class.
        /// </summary>
        public Fiber()
        {
        }

        /// <summary>
        /// The number of the fiber.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Nullable<int> FiberNumber { get; set; }

        /// <summary>
        /// The result of the fiber.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Result Result { get; set; }

        /// <summary>
        /// The focus level used to get the best capture of the fiber.
        /// </summary>
        [DataMember(IsRequired = false)]
        public int FocusLevel { get; set; }

        /// <summary>
        /// Raw capture image bytes; null when no image is stored.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Byte[] CaptureImage { get; set; }

        /// <summary>
        /// Result image bytes, kept apart from the capture image.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Byte[] ResultImage { get; set; }

        /// <summary>
        /// The continuity of the fiber.
        /// </summary>
        [DataMember(IsRequired=false)]
        public Nullable<Continuity> Continuity { get; set; }

        /// <summary>
        /// Empty hooks; since the constructor does not run on data-contract deserialization,
        /// nothing is initialised here.
        /// </summary>
        [OnDeserializing]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserializing(StreamingContext context) { }

        [OnDeserialized]
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserialized(StreamingContext context) { }
    }
}
