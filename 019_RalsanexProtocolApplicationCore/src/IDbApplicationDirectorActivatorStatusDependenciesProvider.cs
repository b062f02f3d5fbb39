/*
 * Model provider that gives access to the active unit monitor processor under the name
 * ActiveUnitMonitorOperation.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core {
   public interface IDbApplicationDirectorActivatorStatusDependenciesProvider : IModelProvider{

      #region IDbObjectController Members
      IDbActiveUnitMonitorProcessor ActiveUnitMonitorOperation { get; }
      #endregion

   }
}
