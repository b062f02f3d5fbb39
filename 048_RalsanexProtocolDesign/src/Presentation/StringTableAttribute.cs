using System;

namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Marks a strongly typed resource class as the string table of a language ID; the translator indexes the
    /// tables of an assembly by this ID.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class StringTableAttribute : Attribute
    {
        private readonly string m_languageID;

        public StringTableAttribute(string languageID)
        {
            m_languageID = languageID;
        }

        public string LanguageID
        {
            get { return m_languageID; }
        }
    }
}
