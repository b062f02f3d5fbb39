/*
 * Reports an unrecognized file type, building its Message from resource text that includes the
 * file name when one is set.
 */
namespace Ralsanex.Otdr
{
    using System;
    using Ralsanex.Otdr.FileConverterRes.Properties;

    [Serializable]
    public class UnknownFileTypeException : Kernos.InvalidDataFormatException
    {
        public UnknownFileTypeException() : base() { }

        /// <summary>
        /// Passes the base the file name together with the extensions trc, sor and bdr.
        /// </summary>
        public UnknownFileTypeException(string filename) :
            base(filename, new string[] { "trc", "sor", "bdr" })
        { }

        public UnknownFileTypeException(string message, Exception inner) : base(message, inner) { }

        public override string Message
        {
            get
            {
                // If DefaultMessage is false, the base message is returned as it is; a null or
                // empty FileName selects the resource text without a file name.
                if (DefaultMessage)
                {
                    if (string.IsNullOrEmpty(FileName))
                        return Resources.UnknownFileTypeExceptionMessage;
                    else
                        return string.Format(Resources.UnknownFileTypeExceptionFilenameMessage, FileName);
                }
                else
                    return base.Message;
            }
        }
    }
}
