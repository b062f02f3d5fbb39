using System;
using System.Runtime.Serialization;

namespace Com.Dorlerex.Models.Fip
{
    /// <summary>
    /// A fiber on the connector is represented with a fiber index (bottom left to right, top left to right, top to bottom), the focus level of the image captured and the final inspection result
    /// </summary>
    [Serializable]
    [DataContract(Name = "Fiber")]
    public class Fiber
    {
       /// <summary>
        /// used to identify the fiber number the measurement is referring to. This could be one fiber or the circle of all the fiber inspected. To ensure consistency and backward compatibility, the unidentified fiber is represented by 0.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int FiberNumber { get; set; }

        /// <summary>
        /// The result metrics and verdict for the inspection done on the fiber zone.
        /// </summary>
        [DataMember(IsRequired = true)]
        public Result Result { get; set; } 


        /// <summary>
        /// The focus level of the image captured when the validated image was selected.
        /// </summary>
        [DataMember(IsRequired = true)]
        public int FocusLevel { get; set; }

        /// <summary>
        /// The image captured selected during the multi-focus; One of the bmp image in multi-focus list.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string CaptureImage { get; set; }

        /// <summary>
        /// A bitmap of the validated image resulting from the multi-focus with defects shown.
        /// </summary>
        [DataMember(IsRequired = false)]
        public string ResultImage { get; set; }
    }
}
