/*
 * Callback receiving a length value as a double; no unit is passed with it.
 */
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.Design.Presentation
{
    public delegate void LangthMethodCallback( double value );
}
