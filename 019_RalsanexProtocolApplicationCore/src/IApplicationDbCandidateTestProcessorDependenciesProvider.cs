/*
 * Candidate test dependencies provider that is also a model provider, adding the candidate model
 * availability settings controller under the name ModelAvailabilitySettingsOperation.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core{
   public interface IApplicationDbCandidateTestProcessorDependenciesProvider : IDbCandidateTestProcessorDependenciesProvider, IModelProvider {

      #region ICandidateModelAvailabilitySettingsCtrl Members

      IDbCandidateModelAvailabilitySettingsCtrl ModelAvailabilitySettingsOperation { get; }
      #endregion

   }

}
