/*
 * Abstract base shared by the Tx and Rx pattern browsers; it requires each to move its current
 * test application through UpdateTestAppPosition.
 */
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public abstract class TFPatternBaseBrowser : TFPatternTypes.ITFPatternBaseBrowser
    {
        protected TFPatternBaseBrowser()
        {
        }

        #region ITFPatternBaseBrowser Members

        public abstract void UpdateTestAppPosition(FrameworkTypes.BaseApplication.PositionContainer positionContainer);

        #endregion
    }
}
