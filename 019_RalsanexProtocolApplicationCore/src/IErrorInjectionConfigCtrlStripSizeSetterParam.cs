using System.Drawing;

using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides the layout parameter responsible for exposing the setter access
    /// to the user control strip size layout parameter.
    /// </summary>
    public interface IErrorInjectionConfigCtrlStripSizeSetterParam : ILayoutParameterProvider
    {
        #region Properties

        /// <summary>
        /// Sets the size layout parameter of the error injection user control strip.
        /// </summary>
        Size Size { set; }

        #endregion
    }
}
