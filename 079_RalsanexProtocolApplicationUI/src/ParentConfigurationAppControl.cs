namespace Ralsanex.Protocol.Application.UI
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Drawing = System.Drawing;
    
    /// <summary>
    /// Parent base class for simplified control types.
    /// Sub controls of this Parent config control are either single column or multicolumn (2)
    /// Multicolumn controls use the m_rightFlowLayoutPanel to display the 2nd column.
    /// Concerns of this base class include;
    /// * Logic to help determine whether the controls need to be single column or multicolumn.
    /// </summary>
    public abstract partial class ParentConfigurationAppControl : ApplicationControl
    {
        /// <summary>
        /// ParentConfigurationAppControl
        /// </summary>
        protected ParentConfigurationAppControl()
        {
            // InitializeComponent builds the group box with only the left column panel inside; the
            // right panel is attached later, only when UseMultiColumn is set to true.
            InitializeComponent(); 
        }
        #region Columns
        /// <summary>
        /// This flag affects how the sub controls are laid out
        /// True -- All sub controls will be laid out as multi columns
        /// False - All sub controls will be laid out as single column and will use 
        /// the OnAddSubControlsIntoSinglePanel method for adding single column controls.
        /// </summary>
        protected bool UseMultiColumn
        {
            get
            {
                // Reading this before the setter has run throws, so a subclass must choose single
                // or multi column before AddSubControls is called.
                Ralsanex.Kernos.Framework.Core.Guard.ThrowIfFalse(this.useMultiColumnsSet,
                      new ApplicationException("Use of single or Multi Column must be specified before adding sub controls."));
                return this.m_useMultiColumns;
            }
            set
            {
                this.m_useMultiColumns = value;
                this.useMultiColumnsSet = true;

                // Adding or removing the right panel here keeps the group box's children in step
                // with the flag, and the Contains checks make repeated sets with the same value
                // harmless.
                if (value)
                {
                    if (!this.m_gb.Controls.Contains(this.m_rightFlowLayoutPanel))
                    {
                        this.m_gb.Controls.Add(this.m_rightFlowLayoutPanel);
                    }
                }
                else
                {
                    if (this.m_gb.Controls.Contains(this.m_rightFlowLayoutPanel))
                    {
                        this.m_gb.Controls.Remove(this.m_rightFlowLayoutPanel);
                    }
                }
            }
        }
        #endregion
        #region title
        /// <summary>
        /// Set the title
        /// </summary>
        /// <param name="title">Const for the title</param>
        protected void SetTitle(string title)
        {
            m_gb.Text = title;
        }
        #endregion
        #region Sub controls
        /// <summary>
        /// This method should only be called from a sub class from SetupUI
        /// This is where the primary layout logic takes place.
        /// Different methods are used depending on the multi column status to allow for maintainability.
        /// The methods involved are;
        ///  AdjustWidth and AdjustHeight are common to each scenario.
        /// </summary>
        protected void AddSubControls()
        {
            // Both columns fill through the same helper, and width is fixed before height;
            // AdjustWidth also realigns captions, so it needs every column filled first.
            if (UseMultiColumn)
            {
                AddSubControls(m_leftFlowLayoutPanel, this.OnAddSubControlsIntoLeftPanel());
                AddSubControls(m_rightFlowLayoutPanel, this.OnAddSubControlsIntoRightPanel());
            }
            else
            {
                AddSubControls(m_leftFlowLayoutPanel, this.OnAddSubControlsIntoSinglePanel());
            }
            AdjustWidth();
            AdjustHeight();
        }
        private void AddSubControls(FlowLayoutPanel flowLayoutPanel, List<GenericInterfaceConfigurationAppControl> controls)
        {
            // Clearing first means a second call replaces the rows rather than appending to them;
            // a null list from an unoverridden hook throws in the foreach.
            flowLayoutPanel.Controls.Clear();
            Int32 index = 0;
            foreach (GenericInterfaceConfigurationAppControl subControl in controls)
            {
                AddSubControlIntoPanel(subControl, index, flowLayoutPanel);
                index++;
            }
        }
        private void AdjustWidth()
        {
            int maxWidthLeft = 0;
            int maxWidthRight = 0;
            
            foreach (GenericInterfaceConfigurationAppControl lefIfaceAppControl in this.m_leftFlowLayoutPanel.Controls)
            {
                // Every row is realigned to the widest caption found across both columns, so
                // captions line up even between the left and right columns.
                lefIfaceAppControl.RepositionCaption(this.m_maxCaptionRightPosition, this.m_maxCaptionWidth);

                if (maxWidthLeft < lefIfaceAppControl.Width)
                {
                    maxWidthLeft = lefIfaceAppControl.Width;
                }
            }
       
            if (UseMultiColumn)
            {
                // The right column is placed just past the left column's right margin, so it moves
                // whenever the left column's width changes.
                this.m_rightFlowLayoutPanel.Location = new System.Drawing.Point(this.m_leftFlowLayoutPanel.Right + this.m_leftFlowLayoutPanel.Margin.Right, this.m_leftFlowLayoutPanel.Top);
                foreach (GenericInterfaceConfigurationAppControl rightIfaceAppControl in this.m_rightFlowLayoutPanel.Controls)
                {
                    rightIfaceAppControl.RepositionCaption(this.m_maxCaptionRightPosition, this.m_maxCaptionWidth);

                    if (maxWidthRight < rightIfaceAppControl.Width)
                    {
                        maxWidthRight = rightIfaceAppControl.Width;
                    }
                }
                maxWidthRight = maxWidthRight + this.m_rightFlowLayoutPanel.Margin.Left;
            }

            // The 10 pixels give the group box room beyond its widest rows; for example, rows 200
            // wide on the left and 180 wide plus a margin of 5 on the right give 200 + 185 + 10 =
            // 395.
            this.m_gb.Width = maxWidthLeft + maxWidthRight + 10;
            base.Width = this.m_gb.Margin.Left + this.m_gb.Width + this.m_gb.Margin.Right;

            OnAdjustWidth(this.Width);
        }
        private void AdjustHeight()
        {
            int newHeight = 0;
            Padding cursorPadding = this.m_gb.Padding;

            newHeight = cursorPadding.Top + this.m_gb.Padding.Bottom;
            FlowLayoutPanel panelForHeight;

            if (UseMultiColumn)
            {
                // The column with more rows is taken to be the taller one, which holds only while
                // rows are of similar height; on equal counts the right column is used.
                panelForHeight = this.m_leftFlowLayoutPanel.Controls.Count > this.m_rightFlowLayoutPanel.Controls.Count ? this.m_leftFlowLayoutPanel : this.m_rightFlowLayoutPanel;
            }
            else
            {
                panelForHeight = this.m_leftFlowLayoutPanel;
            }

            foreach (GenericInterfaceConfigurationAppControl guic in panelForHeight.Controls)
            {
                // Each row adds its height plus its top and bottom margins; for example, three
                // rows 22 high with margins of 3 each, inside padding of 10 and 10, give 20 + 3 ×
                // 28 = 104.
                newHeight += guic.Height + guic.Margin.Top + guic.Margin.Bottom;
            }

            this.m_gb.Height = newHeight;
            base.Height = this.m_gb.Height + this.m_gb.Margin.Top + this.m_gb.Margin.Bottom;
        }
        private void AddSubControlIntoPanel(GenericInterfaceConfigurationAppControl control, 
                                            Int32 index, FlowLayoutPanel flowLayoutPanel)
        {
            if (!flowLayoutPanel.Controls.Contains(control))
            {
                flowLayoutPanel.Controls.Add(control);
                // SetChildIndex keeps the list order in the flow panel; a control already present
                // keeps its old position.
                flowLayoutPanel.Controls.SetChildIndex(control, index);
            }
            Int32 tmpRight = control.CaptionRightPosition;
            if (this.m_maxCaptionRightPosition < tmpRight)
            {
                // The width is taken from the control with the furthest caption edge, so position
                // and width always come from the same row.
                this.m_maxCaptionRightPosition = tmpRight;
                this.m_maxCaptionWidth = control.CaptionWidth;
            }
        }
        protected virtual List<GenericInterfaceConfigurationAppControl> OnAddSubControlsIntoSinglePanel()
        {
            return null;
        }
        protected virtual List<GenericInterfaceConfigurationAppControl> OnAddSubControlsIntoLeftPanel()
        {
            return null;
        }
        protected virtual List<GenericInterfaceConfigurationAppControl> OnAddSubControlsIntoRightPanel()
        {
            return null;
        }
        protected virtual void OnAdjustWidth(Int32 width)
        {
        }
        #endregion

}
}
