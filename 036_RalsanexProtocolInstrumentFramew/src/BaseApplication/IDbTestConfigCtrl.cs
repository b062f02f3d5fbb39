using System.Security.Permissions;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
   /// <summary>
   /// Used to define class to be serialized and support database mapping.
   /// </summary>
   public interface IDbTestConfigCtrl : IDbObjectController, IDbObjectProcessor
   {
      /// <summary>
      /// <see cref="IDbTestConfig.ClockMode"/>
      /// </summary>
      TestClockMode ClockMode
      {
         // Only clock mode and port selection are writable through this controller.
         set;
      }

      /// <summary>
      /// <see cref="IDbTestConfig.PortSelection"/>
      /// </summary>
      TestPortSelection PortSelection
      {
         // This is write-only; read it back through the valid list on IDbTestConfig.
         set;
      }
   }
}
