using System.Drawing;

using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides the layout parameter responsible for exposing the getter access
    /// to the user control strip size layout parameter.
    /// </summary>
    public interface IErrorInjectionConfigCtrlStripSizeGetterParam : ILayoutParameterProvider
    {
        #region Events

        /// <summary>
        /// Occurs when the size of the error injection user control strip is Changed.
        /// </summary>
        event SizeChangedEventHandler SizeChanged;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the size layout parameter of the error injection user control strip.
        /// </summary>
        Size Size { get; }

        #endregion
    }
}
