/*
 * Abstract base for configuration wrappers. It keeps the COM object under its IBaseConfiguration
 * type and passes it to BaseObject, which handles state queries and update events.
 */
using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    public abstract class BaseConfiguration : BaseObject, IBaseConfiguration
    {

        #region Fields

        readonly IBaseConfiguration comObject;
        #endregion

        #region Construction
        internal BaseConfiguration(IBaseConfiguration comObject) : base(comObject) {
            this.comObject = comObject;
        }
        #endregion
    }
}
