// Stand-in for the SVG object model library's error codes (SVG 1.1 SVGException codes 0 to 2).
namespace SharpVectors.Dom.Svg
{
    public enum SvgExceptionType
    {
        SvgWrongTypeErr = 0,
        SvgInvalidValueErr = 1,
        SvgMatrixNotInvertable = 2
    }
}
