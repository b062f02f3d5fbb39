// Stand-in for the SVG object model library's SvgException: an error raised while reading or
// drawing an SVG document, carrying its SVG 1.1 SVGException code.
namespace SharpVectors.Dom.Svg
{
    public class SvgException : System.Exception
    {
        private readonly SvgExceptionType type;

        public SvgException(SvgExceptionType type, string message) : base(message)
        {
            this.type = type;
        }

        public SvgException(SvgExceptionType type, string message, System.Exception innerException)
            : base(message, innerException)
        {
            this.type = type;
        }

        public SvgExceptionType Type
        {
            get { return type; }
        }
    }
}
