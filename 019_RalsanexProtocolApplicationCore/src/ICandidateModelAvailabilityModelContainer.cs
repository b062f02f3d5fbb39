/*
 * Model container for the candidate model availability settings: the database object ID of the
 * settings and their controller, the same controller type the candidate test dependencies provider
 * exposes.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core{
   public interface ICandidateModelAvailabilityModelContainer : IModelContainer {

      #region ICandidateModelAvailabilitySettingsCtrl Members
      IDbObjectID CandidateModelAvailabilitySettingsID { get; }
      IDbCandidateModelAvailabilitySettingsCtrl CandidateModelAvailabilitySettingsCtrl { get; }
      #endregion
   }

}
