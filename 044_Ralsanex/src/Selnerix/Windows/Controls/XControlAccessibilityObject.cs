/*
 * Base accessibility object that reports a control's Description as an XML document, rebuilt on
 * every read. The root RalsanexUIElement holds the runtime type name, a ControlType string,
 * visibility and text, then whatever the subclass's BuildContinuedDescription writes. Name is
 * routed through virtual OnGetName, while the other standard properties are sealed pass-throughs
 * to ControlAccessibleObject.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Ralsanex.Selnerix.Windows.Controls
{
    public abstract class XControlAccessibilityObject : Control.ControlAccessibleObject
    {
        #region Construction

        private readonly Control m_control;

        protected XControlAccessibilityObject(Control control) : base(control)
        {
            m_control = control;
        }

        #endregion

        #region Control Member Overrides

        /// <summary>
        /// Sealing these stops derived objects from changing role, state, bounds, action, help,
        /// shortcut or parent.
        /// </summary>
        public sealed override AccessibleRole Role
        {
            get  {return base.Role;}
        }

        public sealed override AccessibleStates State
        {
            get {return base.State;}
        }

        public sealed override Rectangle Bounds
        {
            get {return base.Bounds;}
        }

        public sealed override string DefaultAction
        {
            get {return base.DefaultAction;}
        }

        public sealed override string Help
        {
            get {return base.Help;}
        }

        public sealed override string KeyboardShortcut
        {
            get {return base.KeyboardShortcut;}
        }

        public sealed override AccessibleObject Parent
        {
            get {return base.Parent;}
        }

        public sealed override string Value
        {
            get {return base.Value;}
            set {base.Value = value;}
        }

        public sealed override string Name
        {
            // Reads go through OnGetName so a subclass can replace the name; writes still go
            // straight to base Name.
            get {return OnGetName();}
            set {base.Name = value;}
        }

        protected virtual string OnGetName()
        {
            return base.Name;
        }

        public sealed override string Description
        {
            get
            {
                // Nothing is cached, so each read reflects the control's current visibility, text
                // and subclass state.
                string targetXmlAccessibleDescription = BuildXmlAccessibleDescription();
                return targetXmlAccessibleDescription;
            }
        }

        private string BuildXmlAccessibleDescription()
        {
            using (var stringWriter = new StringWriter())
            {
                // On a StringWriter the declaration names utf-16. A checkbox with text OK yields
                // <SpecializedControlType>XCheckBox</SpecializedControlType><ControlType>XCheckBox</ControlType><Visible>True</Visible><Text>OK</Text><Checked>true</Checked>
                // inside the root.
                using (var writer = new XmlTextWriter(stringWriter))
                {
                    // Element order is fixed: SpecializedControlType, ControlType, Visible, Text,
                    // then subclass elements, all inside RalsanexUIElement.
                    writer.WriteStartDocument();
                    writer.WriteStartElement("RalsanexUIElement");

                    writer.WriteStartElement("SpecializedControlType");
                    writer.WriteString(m_control.GetType().Name);
                    writer.WriteEndElement();

                    writer.WriteStartElement("ControlType");
                    string target = GetControlType();
                    writer.WriteString(target);
                    writer.WriteEndElement();

                    writer.WriteStartElement("Visible");
                    // Boolean.ToString gives capitalized True or False, unlike the lowercased
                    // Checked element.
                    writer.WriteString(m_control.Visible.ToString());
                    writer.WriteEndElement();

                    writer.WriteStartElement("Text");
                    writer.WriteString(m_control.Text);
                    writer.WriteEndElement();
                    
                    // Subclass elements are written while the root is open; an override must close
                    // each element it opens, or the next WriteEndElement closes the wrong one.
                    BuildContinuedDescription(writer);

                    writer.WriteEndElement();     // End RalsanexUIElement Element
                    writer.WriteEndDocument();
                    return stringWriter.ToString();  //Assign the result string 
                }
            }            
        }
        #endregion Member Overrides

        protected abstract void BuildContinuedDescription(XmlTextWriter writer);

        /// <summary>
        /// By default this repeats the runtime type name; an override changes ControlType only,
        /// leaving SpecializedControlType exact.
        /// </summary>
        protected virtual string GetControlType()
        {
            return m_control.GetType().Name;
        }
    }
}
