using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core{
   /// <summary>
   /// Supplies the model ID used for test activation.
   /// </summary>
   public interface IApplicationScenarioManagerAvailibilityProcessorModelProvider : IModelProvider {

      #region ITestActivationProcessor Members
      IModelID TestActivationID { get; }
      #endregion

   }
}
