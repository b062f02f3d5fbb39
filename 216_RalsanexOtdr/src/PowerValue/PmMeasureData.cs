using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.PowerValue
{
    /// <summary>
    /// Represents all relevant informations about PowerMeter sweep test data.
    /// </summary>
    [Serializable]
    public class PmMeasureData : PMMeasureData
    {
        /// <summary>
        /// Stored as an int under "ponStandard" for serialization.
        /// </summary>
        private PonStandard ponStandard;

        /// <summary>
        /// Initializes a new instance of the <see cref="PmMeasureData"/> class.
        /// </summary>
        public PmMeasureData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PmMeasureData"/> class.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        [DebuggerNonUserCode]
        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames")]
        protected PmMeasureData(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Data without "ponStandard" leaves the field at the enum default.
            try
            {
                this.ponStandard = (PonStandard)info.GetInt32("ponStandard");
            }
            catch (SerializationException)
            {
            }
        }

        /// <summary>
        /// Gets serializable information about this object.
        /// </summary>
        /// <param name="info">The informations.</param>
        /// <param name="context">The context.</param>
        [CLSCompliant(false)]
        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames")]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            // Base data is written before the PON standard, so a null info reaches the base call
            // first.
            base.GetObjectData(info, context);

            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("ponStandard", (int)this.ponStandard);
        }

        /// <summary>
        /// Gets or sets the used PON standard
        /// </summary>
        public PonStandard PonStandard
        {
            get { return this.ponStandard; }
            set { this.ponStandard = value; }
        }
    }
}
