using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represent a factory that creates instances of ErrorInjectionStepPresenter.
    /// </summary>
    public interface IErrorInjectionPresenterFactory : ITypedFactory
    {
        #region Methods

        /// <summary>
        /// Create an instance of ErrorInjectionStepPresenter.
        /// </summary>
        /// <param name="errorInjectionStripControlView">Error injection step view user interface.</param>
        /// <returns>Newly created instance of ErrorInjectionStepPresenter.</returns>
        ErrorInjectionConfigStripPresenter CreatePresenter(IErrorInjectionStripControlView errorInjectionStripControlView, ErrorInjectionStripControlLayoutMode errorInjectionStripControlLayoutMode);

        #endregion
    }
}
