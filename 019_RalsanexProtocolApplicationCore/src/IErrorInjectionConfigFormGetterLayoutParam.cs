using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the Layout Param Provider that allows getting
    /// the error configuration form.
    /// </summary>
    public interface IErrorInjectionConfigFormGetterLayoutParam : ILayoutParameterProvider
    {
        #region Properties

        /// <summary>
        /// Gets the error injection step configuration page creator form.
        /// </summary>
        ErrorInjectionConfigForm ErrorInjectionConfigForm { get; }

        #endregion
    }
}
