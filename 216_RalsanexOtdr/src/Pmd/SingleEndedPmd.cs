using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// A PMD measure taken from one end of the fiber by the CD/PMD module, with the characteristics of the fiber
    /// it was taken on.
    /// </summary>
    [Serializable]
    public class SingleEndedPmd : PmdMeasure
    {
        private PhysicalFiberCharacteristics physicalFiberCharacteristic = new PhysicalFiberCharacteristics();

        public SingleEndedPmd()
        {
        }

        [CLSCompliant(false)]
        protected SingleEndedPmd(ISerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Streams written before these keys keep the defaults from the next missing key on.
            try
            {
                // PhysicalFiberCharacteristics is not ISerializableInfo: its values are kept flat.
                PhysicalFiberCharacteristics fiber = new PhysicalFiberCharacteristics();
                fiber.FiberCode = (FiberCode)info.GetInt32("fiberCode");
                fiber.FiberTypes = (FiberTypes)info.GetInt32("fiberTypes");
                fiber.Ior = info.GetDouble("ior");
                fiber.Rbs = info.GetDouble("rbs");
                fiber.HelixFactor = info.GetDouble("helixFactor");
                fiber.StartPosition = info.GetDouble("startPosition");
                this.physicalFiberCharacteristic = fiber;
            }
            catch (SerializationException)
            {
            }
        }

        [CLSCompliant(false)]
        public override void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            PhysicalFiberCharacteristics fiber = this.physicalFiberCharacteristic ?? new PhysicalFiberCharacteristics();
            info.AddValue("fiberCode", (int)fiber.FiberCode);
            info.AddValue("fiberTypes", (int)fiber.FiberTypes);
            info.AddValue("ior", fiber.Ior);
            info.AddValue("rbs", fiber.Rbs);
            info.AddValue("helixFactor", fiber.HelixFactor);
            info.AddValue("startPosition", fiber.StartPosition);
        }

        protected SingleEndedPmd(SerializationInfo info, StreamingContext context)
            : this(new SerializationInfoWrapper(info), context)
        {
        }

        protected override void CloneReferenceMembers()
        {
            base.CloneReferenceMembers();
            this.physicalFiberCharacteristic = (PhysicalFiberCharacteristics)this.physicalFiberCharacteristic?.Clone();
        }

        public PhysicalFiberCharacteristics PhysicalFiberCharacteristic { get { return this.physicalFiberCharacteristic; } set { this.physicalFiberCharacteristic = value; } }
    }
}
