/*
 * Controller and processor with setters for the active unit monitor: the current director, the
 * current scenario, and the scenario-changing and director-changing flags.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using System;

namespace Ralsanex.Protocol.Application.Core {

   public interface IDbActiveUnitMonitorProcessor : IDbObjectController, IDbObjectProcessor {
      void SetCurrentDirector(OrganizationID directorID);
      void SetCurrentScenario(OrganizationID scenarioID);
      void SetIsScenarioChangingState(Boolean value);
      void SetIsDirectorChangingState(Boolean value);
   }
}
