/*
 * Pause time element read, written and bounded as strings in a given PauseTimeUnit, following the
 * length element's pattern with a different unit type.
 */
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;

namespace Ralsanex.Protocol.Design.Presentation
{
    public interface IPauseTimeModelElement : IModelElement
    {
        string GetValue(PauseTimeUnit pauseTimeUnit);

        void SetValue(PauseTimeUnit pauseTimeUnit, string value);
        
        string GetMin(PauseTimeUnit pauseTimeUnit);

        string GetMax(PauseTimeUnit pauseTimeUnit);
    }
}
