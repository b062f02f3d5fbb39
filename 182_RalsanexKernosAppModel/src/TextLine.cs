using System;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// One line of a multi-line text with its status. GroupStart marks the first of the lines a
    /// long line is wrapped into.
    /// </summary>
    public class TextLine
    {
        private static readonly string[] LineBreaks = new[] { "\r\n", "\n", "\r" };
        private readonly string _text;
        private readonly TextLineType _lineType;
        public TextLine(string text, TextLineType lineType)
        {
            _text = text;
            _lineType = lineType;
        }
        public string Text
        {
            get
            {
                return _text;
            }
        }
        public TextLineType LineType
        {
            get
            {
                return _lineType;
            }
        }
        public bool GroupStart { get; set; }

        /// <summary>
        /// One normal line per line of the text; none for a null or empty text.
        /// </summary>
        public static TextLine[] SplitLines(string text)
        {
            if (string.IsNullOrEmpty(text))
                return new TextLine[0];
            return Array.ConvertAll(text.Split(LineBreaks, StringSplitOptions.None), line => new TextLine(line, TextLineType.Normal));
        }
    }
}
