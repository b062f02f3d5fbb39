/*
 * Adaptive content that exposes candidate model availability as a read-only flag.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core{
   public interface ICandidateModelAvailabilityAdaptiveContent : IAdaptiveContent {

      #region IActivationModelBrowser Members
      bool CandidateModelAvailability { get; }
      #endregion
   }

}
