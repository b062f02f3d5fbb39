namespace Ralsanex.Protocol.Application.UI
{
    using System;
    using System.Drawing;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Windows.Controls;

    /// <summary>
    /// XGradientLabelOperationalRangeViewItem
    /// </summary>
    internal class XGradientLabelOperationalRangeViewItem : IOperationalRangeViewItem
    {
        private readonly GradientLabel m_gradientLabel;

        public XGradientLabelOperationalRangeViewItem(GradientLabel gradientLlabel)
        {
            // The name passed to the guard is "label", not the parameter's own name.
            Guard.ThrowIfParamNull(gradientLlabel, "label");
            m_gradientLabel = gradientLlabel;
        }

        /// <summary>
        /// See SAC for definition.
        /// </summary>
        public bool Enabled
        {
            get { return m_gradientLabel.Enabled; }
            set { m_gradientLabel.Enabled = value; }
        }

        /// <summary>
        /// See SAC for definition.
        /// </summary>
        public bool Visible
        {
            get { return m_gradientLabel.Visible; }
            set { m_gradientLabel.Visible = value; }
        }

        /// <summary>
        /// See SAC for definition.
        /// </summary>
        public void SetBackground(PowerLevelOperationalRangeEnum viewItemRange)
        {
            PowerLevelOperationalRangeEnum operationalRange = viewItemRange;

            // Background color is set here depending upon the range 
            switch (operationalRange)
            {
                case PowerLevelOperationalRangeEnum.InRange:
                    {
                        m_gradientLabel.BackColor = Color.Gray;
                        m_gradientLabel.ForeColor = Color.White;
                        break;
                    }
                case PowerLevelOperationalRangeEnum.OutsideRange:
                    {
                        m_gradientLabel.BackColor = Color.Yellow;
                        m_gradientLabel.ForeColor = Color.Black;
                        break;
                    }
                // Close to damage and not available use the same red with white text, so the two
                // states look alike on screen.
                case PowerLevelOperationalRangeEnum.CloseToDamage:
                    {
                        m_gradientLabel.BackColor = Color.Red;
                        m_gradientLabel.ForeColor = Color.White;
                        break;
                    }
                case PowerLevelOperationalRangeEnum.NotAvailable:
                    {
                        m_gradientLabel.BackColor = Color.Red;
                        m_gradientLabel.ForeColor = Color.White;
                        break;
                    }

                default:
                    // A range value with no case here throws rather than leaving the previous
                    // colours in place.
                    Guard.Throw(new Exception("Unknown PowerLevelOperationalRangeEnum value."));
                    break;
            }
        }

        /// <summary>
        /// See SAC for definition.
        /// </summary>
        public void SetText(string degradableLabelText)
        {
            m_gradientLabel.Text = degradableLabelText;
        }
        /// <summary>
        /// See SAC for definition.
        /// </summary>
        public string Text
        {
            get { return m_gradientLabel.Text; }
            set { m_gradientLabel.Text = value; }
        }

        /// <summary>
        /// See SAC for definition.
        /// </summary>
        public void SetInputManager(ITextInputManager inputManager)
        {
            // The base does nothing with the input manager; a subclass must override
            // SetTextInputManager to use it.
            SetTextInputManager(inputManager);
        }

        /// <summary>
        /// See SAC for definition.
        /// </summary>
        public bool ReadOnly
        {
            // This item is always read only; the setter discards its value.
            get { return true; }
            set { }
        }

        /// <summary>
        /// Override this method in sub class to hand over the input manager.
        /// </summary>
        /// <param name="inputManager"></param>
        protected virtual void SetTextInputManager(Kernos.Windows.Controls.ITextInputManager inputManager)
        { }
    }
}
