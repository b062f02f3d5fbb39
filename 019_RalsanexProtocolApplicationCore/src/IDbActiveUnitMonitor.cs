/*
 * Database object recording which director, scenario manager and scenario are currently active,
 * and whether a scenario or director change is in progress, each held as IDbData.
 */
using System;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core{
   public interface IDbActiveUnitMonitor : IDbObject {

      #region IDbActiveUnitMonitor Members

      IDbData<OrganizationID> CurrentlyActivatedDirector { get; }
      IDbData<OrganizationID> CurrentlyActivatedScenarioManager { get; }
      IDbData<OrganizationID> CurrentlyActivatedScenario { get; }
      IDbData<Boolean> IsScenarioChanging { get; }
      IDbData<Boolean> IsDirectorChanging { get; }
      #endregion

   }
}
