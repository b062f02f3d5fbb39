using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Umm
{
    /// <summary>
    /// Measure v2.
    /// </summary>
    internal interface IMeasure2 : IMeasure, IOpticalElement
    {
        /// <summary>
        /// Job informations.
        /// </summary>
        new IJobInformation JobInformation { get; set; }

        /// <summary>
        /// Cable informations.
        /// </summary>
        new ICableInformation CableInformation { get; set; }

        /// <summary>
        /// Fiber informations.
        /// </summary>
        new IFiberInformation FiberInformation { get; set; }

        /// <summary>
        /// Unit informations.
        /// </summary>
        new IUnitInformation UnitInformation { get; set; }

        /// <summary>
        /// Unit informations B.
        /// </summary>
        new IUnitInformation UnitInformationB { get; set; }

        /// <summary>
        /// Measurement date.
        /// </summary>
        new System.DateTime Date { get; set; }

        /// <summary>
        /// Measurement duration.
        /// </summary>
        new System.TimeSpan Duration { get; set; }

        /// <summary>
        /// Properties here have no counterpart in IMeasure, so they are only reachable through an
        /// IMeasure2 reference.
        /// </summary>
        AssemblyInformationCollection SoftwareVersions { get; set; }

        /// <summary>
        /// Location and path details belong to IMeasure2 only; a plain IMeasure does not expose
        /// them.
        /// </summary>
        LocationInformation LocationInformation { get; set; }
        PathInformation PathInformation { get; set; }
    }
}
