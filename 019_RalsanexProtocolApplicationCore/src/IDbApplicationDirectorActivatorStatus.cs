/*
 * Director activator status object: the organization ID of the active director and a flag for a
 * director change in progress, both held as IDbData.
 */
using System;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core{
   public interface IDbApplicationDirectorActivatorStatus : IDbObject{

      #region IDbDirectorActivatorStatus Members
      IDbData<OrganizationID> CurrentlyActivatedDirector { get; }
      IDbData<Boolean> IsDirectorChanging { get; }
      #endregion

   }
}
