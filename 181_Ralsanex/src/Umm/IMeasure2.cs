using System;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos;
namespace Ralsanex.Umm
{
   /// <summary>
   /// Defines a measure.
   /// </summary>
   public interface IMeasure2 : IMeasure
   {
      /// <summary>
      /// Gets or sets the job information.
      /// </summary>
      new IJobInformation JobInformation { get; set; }

      /// <summary>
      /// Gets or sets the cable information.
      /// </summary>
      new ICableInformation CableInformation { get; set; }

      /// <summary>
      /// Gets or sets the fiber information.
      /// </summary>
      new IFiberInformation FiberInformation { get; set; }

      /// <summary>
      /// Gets or sets the first unit information.
      /// </summary>
      new IUnitInformation UnitInformation { get; set; }
      /// <summary>
      /// Gets or sets the second unit information.
      /// </summary>
      new IUnitInformation UnitInformationB { get; set; }

      /// <summary>
      /// Gets or sets the measurement date.
      /// </summary>
      new DateTime Date { get; set; }

      /// <summary>
      /// Gets or sets the duration.
      /// </summary>
      new TimeSpan Duration { get; set; }

      /// <summary>
      /// Gets the software versions used to measure the fiber
      /// </summary>
      AssemblyInformationCollection SoftwareVersions { get; set; }

      /// <summary>
      /// Gets the location information of the measure
      /// </summary>
      LocationInformation LocationInformation { get; set; }
      /// <summary>
      /// Gets the path information of the measure
      /// </summary>
      PathInformation PathInformation { get; set; }
   }
}
