using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Interface for error/alarm view
    /// </summary>
    public interface IAlarmErrorView : IApplicationViewContent
    {
        /// <summary>
        /// Sets Error/Alarm injection strip view enabled
        /// </summary>
        bool ErrorAlarmInjectionEnabled { set; }

        /// <summary>
        /// Gets Error Injection strip control
        /// </summary>
        IErrorInjectionStripControlView ErrorInjectionStripControl { get; }
    }
}
