/*
 * Length element read, written and bounded as strings in a given LengthUnit, the same pattern as
 * the bandwidth element but without port speed.
 */
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;

namespace Ralsanex.Protocol.Design.Presentation
{
    public interface ILengthModelElement : IModelElement
    {
        string GetValue(LengthUnit lengthUnit);

        void SetValue(LengthUnit lengthUnit, string value);
        
        string GetMin(LengthUnit lengthUnit);

        string GetMax(LengthUnit lengthUnit);
    }
}
