/*
 * Browser that exposes only the application globalization processor; the director browser inherits
 * it.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core{
   public interface IApplicationGlobalizationModelBrowser {

      #region IDbApplicationGlobalizationProcessor Members
      IDbApplicationGlobalizationProcessor ApplicationGlobalizationProcessor { get; }
      #endregion

   }
}
