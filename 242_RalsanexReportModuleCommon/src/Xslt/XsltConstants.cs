/*
 * Names used when building or editing XSLT stylesheets: the xsl prefix, the XSLT namespace URI,
 * and the local names of XSLT elements and attributes. These are plain strings, so element names
 * still need the namespace below to be treated as XSLT.
 */
namespace Ralsanex.Report.Module.Common.Xslt
{
    internal static class XsltConstants
    {
        #region Constants
        
        internal const string XSL = "xsl";
        /// <summary>
        /// The namespace URI that the xsl prefix must be bound to. Without it, a processor does not
        /// treat the elements as XSLT instructions.
        /// </summary>
        internal const string LINK_XSL = "http://www.w3.org/1999/XSL/Transform";
        internal const string APPLY_TEMPLATES = "apply-templates";
        internal const string ATTRIBUTE = "attribute";
        internal const string ATTRIBUTE_SET = "attribute-set";
        internal const string CALL_TEMPLATE = "call-template";
        internal const string COLUMN_NUMBER = "column-number";
        internal const string CHOOSE = "choose";
        /// <summary>
        /// HREF, MATCH, NAME, SELECT and TEST are attribute names on XSLT instructions, such as the
        /// href of import and include.
        /// </summary>
        internal const string HREF = "href";
        internal const string IF = "if";
        internal const string IMPORT = "import";
        internal const string INCLUDE = "include";
        internal const string MATCH = "match";
        internal const string NAME = "name";
        internal const string OTHERWISE = "otherwise";
        internal const string OUTPUT = "output";
        internal const string PARAM = "param";
        internal const string RULE = "rule";
        internal const string SELECT = "select";
        internal const string TEMPLATE = "template";
        internal const string TEST = "test";
        internal const string TEXT = "text";
        internal const string VALUE_OF = "value-of";
        internal const string VARIABLE = "variable";
        internal const string WHEN = "when";

        #endregion Constants
    }
}
