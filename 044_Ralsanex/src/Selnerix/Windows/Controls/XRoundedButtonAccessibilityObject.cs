/*
 * Accessibility object for a rounded button, built on the button accessibility object and given
 * the rounded button at construction.
 */
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
namespace Ralsanex.Selnerix.Windows.Controls
{
    internal sealed class XRoundedButtonAccessibilityObject : XButtonAccessibilityObject
    {
        private readonly XRoundedButton m_xroundedbutton;

        public XRoundedButtonAccessibilityObject(XRoundedButton xroundedbutton)
            : base(xroundedbutton)
        {
            m_xroundedbutton = xroundedbutton;
        }

        /// <summary>
        /// Empty override: a rounded button writes no XML elements here beyond what other members
        /// produce.
        /// </summary>
        protected override void GetBuildContinuedDescription(XmlTextWriter writer)
        {
        }
    }
}
