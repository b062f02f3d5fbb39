/*
 * Builds XSLT stylesheet fragments as XElement trees on top of the shared XML writer's NewElement
 * helper. Most methods wrap one XSLT instruction, such as choose, template, variable, param,
 * value-of, if or attribute-set. AddVariables and AddStyles group those wrappers into sections,
 * and each section starts with the elements from AddCommentHeader. String values meant as text
 * constants are quoted for XPath by CreateXpathLiteral. Style values are first passed through the
 * VariableProvider, so a style can refer to a variable. The caller places the returned pieces into
 * a stylesheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
namespace Ralsanex.Report.Module.Common.Xslt {
    public class XsltWriter : Ralsanex.Report.Module.Common.Xml.XmlWriter
    {
        #region Xsl
        /// <summary>
        /// Wraps the single test and element in a one-entry dictionary so that both overloads
        /// produce the same choose structure.
        /// </summary>
        internal XElement NewSwitchContent(String whenTest, Object whenElement, Object otherwiseElement)
        {
            return NewSwitchContent(new Dictionary<String, Object> { { whenTest, whenElement } }, otherwiseElement);
        }
        internal XElement NewSwitchContent(Dictionary<String, Object> whenElements, Object otherwiseElement)
        {
            // Each dictionary entry becomes one when element, with the key as its test and the
            // value as its content, in the dictionary's enumeration order. Because the keys are
            // unique, no test can repeat.
            IEnumerable<XElement> whens = whenElements.Select<KeyValuePair<String, Object>, XElement>(whenElement => NewElement("when", new XAttribute("test", whenElement.Key), whenElement.Value));
            return NewElement("choose", whens, NewElement("otherwise", otherwiseElement));
        }

        internal XElement NewApplyTemplateElement(String select)
        {
            // A null or empty select leaves the attribute out, so the node set is left to the
            // processor's default.
            if (String.IsNullOrEmpty(select))
                return NewElement("apply-templates");
            return NewElement("apply-templates", new XAttribute("select", select));
        }

        internal XElement NewTemplateElement(String match, params Object[] content)
        {
            return NewElement("template", new XAttribute("match", match), content);
        }
        internal XElement NewNamedTemplateElement(String name, params Object[] content)
        {
            return NewElement("template", new XAttribute("name", name), content);
        }

        /// <summary>
        /// The select text is quoted as an XPath string literal, so the variable holds that text as
        /// a constant and is not evaluated as an expression.
        /// </summary>
        internal XElement AddVariableElement(String name, String select)
        {
            return NewElement("variable", new XAttribute("name", name), new XAttribute("select", CreateXpathLiteral(select)));
        }
        internal XElement AddTemplateElement(String name, Object content)
        {
            return NewElement("template", new XAttribute("name", name), content);
        }
        internal XElement AddVariableElement(String name, params Object[] content)
        {
            return NewElement("variable", new XAttribute("name", name), content);
        }
        /// <summary>
        /// Picks a quoting that XPath 1.0 can express. For example, abc becomes 'abc', it's becomes
        /// "it's", and a'b"c becomes concat("a'b",'"',"c"), with each double quote split out as its
        /// own single-quoted piece.
        /// </summary>
        internal static String CreateXpathLiteral(String attributeValue)
        {
            if (!attributeValue.Contains("'"))
                return String.Format("'{0}'", attributeValue);
            if (!attributeValue.Contains("\""))
                return String.Format("\"{0}\"", attributeValue);
            return String.Format("concat(\"{0}\")", attributeValue.Replace("\"", "\",'\"',\""));
        }

        internal XElement NewParam(String name, String select)
        {
            // An empty or null select passes null in place of the select attribute, so the param
            // carries only its name.
            return NewElement("param", new XAttribute("name", name), String.IsNullOrEmpty(select) ? null : new XAttribute("select", select));
        }
        internal XElement NewTemplateCallElement(String name)
        {
            return NewElement("call-template", new XAttribute("name", name));
        }
        internal XElement NewValueOfElement(String select)
        {
            return NewElement("value-of", new XAttribute("select", select));
        }
        internal XElement NewTest(String test, params Object[] content)
        {
            return NewElement("if", new XAttribute("test", test), content);
        }
        internal XElement NewAttributeSetElement(String attributeSetName, params Object[] content)
        {
            return NewElement("attribute-set", new XAttribute("name", attributeSetName), content);
        }
        internal XElement NewAttributeElement(String attributeName, params Object[] content)
        {
            return NewElement("attribute", new XAttribute("name", attributeName), content);
        }

        internal XElement NewVariableElement(String variableName, params Object[] content)
        {
            return NewElement("variable", new XAttribute("name", variableName), content);
        }
        #endregion
        #region AddVariables
        /// <summary>
        /// Starts with the "Variables" comment header and then adds one element per variable, in
        /// input order. The Template flag decides whether the entry becomes a named template or a
        /// variable.
        /// </summary>
        internal IEnumerable<Object> AddVariables(IEnumerable<XsltVariable> variables)
        {
            List<Object> content = new List<Object>();
            content.AddRange(AddCommentHeader("Variables"));
            foreach (XsltVariable variable in variables)
                if (variable.Template)
                    content.Add(AddTemplateElement(variable.Name, variable.Value));
                else
                    content.Add(AddVariableElement(variable.Name, variable.Value));
            return content;
        }
        /// <summary>
        /// Every entry becomes a plain variable, and its value is quoted as a string literal
        /// through CreateXpathLiteral.
        /// </summary>
        internal IEnumerable<Object> AddVariables(Dictionary<String, String> variables)
        {
            List<Object> content = new List<Object>();
            content.AddRange(AddCommentHeader("Variables"));
            foreach (KeyValuePair<String,String> variable in variables)
                    content.Add(AddVariableElement(variable.Key, variable.Value));
            return content;
        }
        #endregion
        #region AddStyles
        /// <summary>
        /// Puts the "Styles" comment header first and then adds one attribute-set per style, in
        /// input order, returned as a flat list.
        /// </summary>
        internal Object AddStyles(IEnumerable<XslFo.XslFoStyle> styles, Providers.VariableProvider variables)
        {
            List<Object> content = new List<Object>();
            content.AddRange(AddCommentHeader("Styles"));
            foreach (XslFo.XslFoStyle style in styles)
                content.Add(AddStyleElement(style, variables));
            return content;
        }
        XElement AddStyleElement(XslFo.XslFoStyle style, Providers.VariableProvider variables)
        {
            // Each key and value pair from the style's dictionary becomes an attribute element
            // named by the key. ConvertIfVariable may replace its value with a variable reference.
            IEnumerable<XElement> attributes = style.ToDictionary().Select<KeyValuePair<String, String>, XElement>(attribute => NewAttributeElement(attribute.Key, variables.ConvertIfVariable(attribute.Value)));
            return NewAttributeSetElement(style.Name, attributes);
        }
        #endregion
        #region Includes
        internal XElement AddInclude(String includeName)
        {
            // The name is used as the href exactly as given, with no path resolution here.
            return NewElement("include", new XAttribute("href", includeName));
        }
        internal XElement AddImport(String importName)
        {
            return NewElement("import", new XAttribute("href", importName));
        }
        #endregion
    }
}
