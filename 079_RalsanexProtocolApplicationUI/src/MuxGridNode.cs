/*
 * One cell of a mux grid, drawn entirely by this control: a rounded box with a vertical gradient
 * and its text centred horizontally. Each node stores its row and column, a source list, a
 * destination list and its parent grid, which sets the range the row and column may take. A click
 * toggles Selected, which repaints and raises SelectionChanged, and then raises
 * SelectionChangedCommited. Clicks are ignored when the node is read-only or disabled, or when the
 * parent grid is in view-only mode. Most IMuxGridNode members map directly onto Control properties
 * or private fields.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Protocol.Application.UI
{
    [DebuggerDisplay("{Text} Node.")]
    public class MuxGridNode : Control, IMuxGridNode
    {
        private int m_column;
        private int m_row;
        private bool m_readOnly;

        /// <summary>
        /// Both lists are created once in the constructor and exposed only through getters, so the
        /// list instances never change; this class never reads what they contain.
        /// </summary>
        private MuxGridNodeList m_sourceNodeList;
        private MuxGridNodeList m_destinationNodeList;
        /// <summary>
        /// The mouse handlers read Mode from this without a null check unless ReadOnly is set, so
        /// an editable node needs a parent before it is clicked. Column and Row skip their range
        /// checks while it is null.
        /// </summary>
        private IMuxGrid m_parentMuxGrid;

        private ContentAlignment m_textAlign;

        private Image m_image;
        private ContentAlignment m_imageAlign;

        /// <summary>
        /// Set on an accepted mouse-down and cleared on mouse-up, so only a full press and release
        /// on an editable node counts as a click.
        /// </summary>
        private bool m_isPressed;
        private bool m_selected;

        /// <summary>
        /// Backing fields for the colour properties; BackColor is overridden to use m_backColor, so
        /// assigning it does not go through the base Control colour.
        /// </summary>
        private Color m_backColor;
        private Color m_backColor2;
        private Color m_disabledBackColor;
        private Color m_disabledForeColor;

        public MuxGridNode()
        {
            m_sourceNodeList = new MuxGridNodeList();
            m_destinationNodeList = new MuxGridNodeList();

            intitalizeDefaultAttributeValues();
        }

        private void intitalizeDefaultAttributeValues()
        {
            m_textAlign = ContentAlignment.MiddleCenter;
            m_imageAlign = ContentAlignment.MiddleCenter;
            // These assign base Control properties, except BackColor, which goes through the
            // override above and only fills m_backColor.
            Visible = true;
            Enabled = true;
            ForeColor = Color.White;
            DisabledForeColor = Color.Gray;
            DisabledBackColor = RalsanexColors.PanelBackColor;
            BackColor = Color.FromArgb(139, 179, 218);
            BackColor2 = Color.FromArgb(16, 55, 124);
            m_readOnly = false;
        }

        private void OnSelectionChanged(EventArgs e)
        {
            // The handler is copied to a local before the null check, so a handler removed between
            // the check and the call is not invoked as null.
            EventHandler handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnSelectionChangedCommited(EventArgs e)
        {
            EventHandler handler = SelectionChangedCommited;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        [CoverageExclude]
        protected override void OnMouseDown(MouseEventArgs e)
        {
			// The conditions short-circuit, so a read-only node never touches the parent grid
			// here.
			if (m_readOnly || m_parentMuxGrid.Mode == EMuxGridMode.ViewOnly || !Enabled)
			{
				base.OnMouseDown(e);
				return;
			}
			m_isPressed = true;
            Invalidate();
            base.OnMouseDown(e);
        }

        [CoverageExclude]
        protected override void OnMouseUp(MouseEventArgs e)
        {
			if (m_readOnly || m_parentMuxGrid.Mode == EMuxGridMode.ViewOnly || !Enabled)
			{
				base.OnMouseUp(e);
				return;
			}
			// If the press was rejected or happened elsewhere, m_isPressed is false and the
			// release only repaints.
			if (m_isPressed)
			{
				m_isPressed = false;
				Selected = !Selected;
				// SelectionChangedCommited is raised only for a user click. Setting Selected from
				// code raises only SelectionChanged.
				OnSelectionChangedCommited(EventArgs.Empty);
			}
			Invalidate();
			base.OnMouseUp(e);
        }

        [CoverageExclude]
        protected override void OnPaint(PaintEventArgs e)
        {
			DrawBox(e);
			base.OnPaint(e);
        }

        [CoverageExclude]
        private void DrawBox(PaintEventArgs e)
        {
			// Selected nodes take the compact selected colour as their base, and the rest take
			// BackColor2.
			Color bkColor = m_selected ? RalsanexColors.CompactLightSelectedBackColor : BackColor2;
			// Text is normal colour when the node is selected or read-only, and highlight colour
			// otherwise.
			Color foreColor = m_selected || m_readOnly ? RalsanexColors.NormalText : RalsanexColors.HightlightText;
			Brush backBrush;
			// Pressed or selected uses four stops: semi-transparent black at the top, clear from
			// 20% to 80%, then semi-transparent white at the bottom. The other branch reverses
			// this with three stops: white at the top, clear at 50%, black at the bottom.
			if (m_isPressed || m_selected)
			{
				Color ctrlDarkShadow = Color.FromArgb(63, Color.Black);
				Color ctrlLightHighlight = Color.FromArgb(127, Color.White);
				var colorBlend = new ColorBlend(4);
				colorBlend.Colors[0] = ctrlDarkShadow;
				colorBlend.Colors[1] = Color.FromArgb(0, bkColor);
				colorBlend.Colors[2] = Color.FromArgb(0, bkColor);
				colorBlend.Colors[3] = ctrlLightHighlight;
				colorBlend.Positions = new[] { 0.0f, 0.2f, 0.8f, 1.0f };
				// The start and end colours passed here are replaced by InterpolationColors, which
				// sets the real stops.
				backBrush = new LinearGradientBrush(ClientRectangle, ctrlDarkShadow, ctrlLightHighlight, LinearGradientMode.Vertical)
				            	{InterpolationColors = colorBlend};
			}
			else
			{
				Color ctrlLightHighlight = Color.FromArgb(127, Color.White);
				Color ctrlDarkShadow = Color.FromArgb(63, Color.Black);

				var colorBlend = new ColorBlend(3);
				colorBlend.Colors[0] = ctrlLightHighlight;
				colorBlend.Colors[1] = Color.FromArgb(0, bkColor);
				colorBlend.Colors[2] = ctrlDarkShadow;
				colorBlend.Positions = new[] { 0.0f, 0.5f, 1.0f };

				backBrush = new LinearGradientBrush(ClientRectangle, ctrlLightHighlight, ctrlDarkShadow, LinearGradientMode.Vertical)
				            {
				            	InterpolationColors = colorBlend
				            };
			}

			Color borderColor = m_selected ? RalsanexColors.BorderColor : RalsanexColors.BorderColor;

			// Clearing to the parent's colour makes the corners outside the rounded shape match
			// the parent. Parent must be non-null when painting.
			e.Graphics.Clear(Parent.BackColor);
            GraphicsHelper2D graphics = new GraphicsHelper2D(e.Graphics);
           
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			using (Pen borderPen = new Pen(borderColor, 1.0f))
			{
				// This using block disposes the gradient brush built above, whichever branch
				// created it.
				using (backBrush)
				{
					using (Brush foreBrush = new SolidBrush(foreColor))
					{
						using (Brush bkBrush = new SolidBrush(bkColor))
						{
							using (Brush whiteBrush = new SolidBrush(Color.White))
							{
								// This is false only for a read-only node that is not selected,
								// the one case that skips the solid base fill.
								if ((!m_readOnly && m_selected) || (m_readOnly && m_selected) || (!m_readOnly && !m_selected))
								{
									graphics.FillRoundRectangle(bkBrush, 0, 0, Width - 1, Height - 1, 7);
								}

								// Editable nodes lay the gradient over the base fill. Read-only
								// nodes are filled opaque white, which covers any base fill
								// beneath.
								if (!m_readOnly)
								{
									graphics.FillRoundRectangle(backBrush, 0, 0, Width - 1, Height - 1, 7);
								}
								else
								{
									graphics.FillRoundRectangle(whiteBrush, 0, 0, Width - 1, Height - 1, 7);
								}

								graphics.DrawRoundRectangle(borderPen, 0, 0, Width - 1, Height - 1, 7);

								// The text is centred horizontally: width 80 with text 40 wide
								// gives x = (81 - 40) / 2 = 20.5. The top is a fixed 3 pixels at
								// any height.
								SizeF size = e.Graphics.MeasureString(Text, Font);
								float x = ((Width + 1 - size.Width) / 2);
								e.Graphics.DrawString(Text, Font, foreBrush, x, 3f);
							}
						}
					}
				}
			}
			// Resets antialiasing on the shared Graphics after drawing.
			e.Graphics.SmoothingMode = SmoothingMode.Default;
		}

        #region IMuxGridNode Members

        public Control Control
        {
            get { return this; }
        }

        public ContentAlignment TextAlign
        {
            get { return m_textAlign; }
            set { m_textAlign = value; }
        }

        public Image Image
        {
            get { return m_image; }
            set { m_image = value; }
        }

        public ContentAlignment ImageAlign
        {
            get { return m_imageAlign; }
            set { m_imageAlign = value; }
        }

        public override Color BackColor
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        public Color BackColor2
        {
            get { return m_backColor2; }
            set { m_backColor2 = value; }
        }

        public Color DisabledBackColor
        {
            get { return m_disabledBackColor; }
            set { m_disabledBackColor = value; }
        }

        public Color DisabledForeColor
        {
            get { return m_disabledForeColor; }
            set { m_disabledForeColor = value; }
        }

        /// <summary>
        /// When a parent grid is set, valid values are 0 to MaxColumns - 1, so with MaxColumns 8
        /// the value 8 goes to Guard.Throw. With no parent, any value is stored, and it is not
        /// checked again when a parent is assigned later.
        /// </summary>
        public Int32 Column
        {
            get { return m_column; }
            set
            {
                if (m_parentMuxGrid != null)
                {
                    if (value < 0 || value > (m_parentMuxGrid.MaxColumns - 1))
                    {
                        Guard.Throw(new ArgumentOutOfRangeException("Column", value, "Column no. can only be set between 0 and " + m_parentMuxGrid.MaxColumns));
                    }
                }
                m_column = value; 
            }
        }

        /// <summary>
        /// Same rule as Column, using MaxRows: with MaxRows 4, valid rows are 0 to 3.
        /// </summary>
        public Int32 Row
        {
            get { return m_row; }
            set
            {
                if (m_parentMuxGrid != null)
                {
                    if (value < 0 || value > (m_parentMuxGrid.MaxRows - 1))
                    {
                        Guard.Throw(new ArgumentOutOfRangeException("Row", value, "Row no. can only be set between 0 and " + m_parentMuxGrid.MaxRows));
                    }
                }
                m_row = value; 
            }
        }

        public Boolean ReadOnly
        {
            get { return m_readOnly; }
            set { m_readOnly = value; }
        }

        public MuxGridNodeList SourceNodeList
        {
            get { return m_sourceNodeList; }
        }

        public MuxGridNodeList DestinationNodeList
        {
            get { return m_destinationNodeList; }
        }

        public IMuxGrid ParentMuxGrid
        {
            get { return m_parentMuxGrid; }
            set { m_parentMuxGrid = value; }
        }

        /// <summary>
        /// Assigning the current value does nothing. A real change repaints and raises
        /// SelectionChanged, whether it comes from code or from a click.
        /// </summary>
        public bool Selected
        {
            get { return m_selected; }
            set 
            { 
                if (m_selected != value)
                {
                    m_selected = value;
                    Invalidate();
                    OnSelectionChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler SelectionChanged;
        public event EventHandler SelectionChangedCommited;

		/// <summary>
		/// Explicit IMuxGridNode members from here on simply forward to the inherited Control
		/// properties.
		/// </summary>
		bool IMuxGridNode.Enabled
		{
			get
			{
				return Enabled;
			}
			set
			{
				Enabled = value;
			}
		}

		bool IMuxGridNode.Visible
		{
			get
			{
				return Visible;
			}
			set
			{
				Visible = value;
			}
		}

		Rectangle IMuxGridNode.Bounds
		{
			get { return Bounds; }
			set { Bounds = value; }
		}

		object IMuxGridNode.Tag
		{
			get
			{
				return Tag;
			}
			set
			{
				Tag = value;
			}
		}

        #endregion
    }
}
