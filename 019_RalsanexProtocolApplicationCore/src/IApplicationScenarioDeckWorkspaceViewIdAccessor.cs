using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Application.Core{
   /// <summary>
   /// Gives access to the view ID of the scenario deck workspace.
   /// </summary>
   public interface IApplicationScenarioDeckWorkspaceViewIdAccessor :IViewAccessor {
      ViewID ViewId { get; }
   }

}
