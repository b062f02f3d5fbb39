/*
 * Model provider that gives the IModelID of the candidate model availability model, the ID type
 * created from database object IDs.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core{
   public interface ICandidateModelAvailabilityAdaptiveContentModelProvider : IModelProvider {

      #region IClientRestoreDefault Members
      IModelID CandidateModelAvailabilityId { get; }
      #endregion
   }
}
