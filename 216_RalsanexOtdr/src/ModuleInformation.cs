using System;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// The OTDR module a trace was taken with: the unit information of the measure plus the module's
    /// type, manufacturing date, fiber and internal fiber length.
    /// </summary>
    [Serializable]
    public class ModuleInformation : UnitInformation
    {
        private string modelType = string.Empty;

        public ModuleInformation()
        {
        }

        /// <summary>The module 207's OLM storage reads back with a trace (see Trace's constructor of the same form).</summary>
        [CLSCompliant(false)]
        protected ModuleInformation(Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            foreach (System.Reflection.FieldInfo field in Trace.SerializedFields(this, typeof(UnitInformation)))
            {
                field.SetValue(this, info.GetValue(field.DeclaringType.Name + "." + field.Name, field.FieldType));
            }
        }

        [CLSCompliant(false)]
        public override void GetObjectData(Kernos.ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            foreach (System.Reflection.FieldInfo field in Trace.SerializedFields(this, typeof(UnitInformation)))
            {
                info.AddValue(field.DeclaringType.Name + "." + field.Name, field.GetValue(this), field.FieldType);
            }
        }

        public string ModelType
        {
            get { return this.modelType; }
            set { this.modelType = value ?? string.Empty; }
        }

        public DateTime ManufacturingDate { get; set; }

        public FiberCode FiberCode { get; set; }

        /// <summary>Length of the fiber inside the module, in meters.</summary>
        public double InternalFiberLength { get; set; }
    }
}
