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
