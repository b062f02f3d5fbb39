/*
 * Draws an arrow or a set of arrow lines across the control's client area, with its shape chosen
 * by ArrowType. Each repaint makes a new pen from the current colour and thickness. BuildArrow
 * then picks a shape: each Build method sets the pen's line caps and may draw some segments
 * itself, and DrawArrow draws the rest with whatever caps the builder left on the pen. Changing
 * any of the three properties invalidates the control, so the next paint uses the new value.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace Ralsanex.Protocol.Application.UI
{
    public sealed class XArrow : UserControl
    {
        #region Private Data
        /// <summary>
        /// Starts as the enum default, 0, which is LeftWard, so a new control draws a left-pointing
        /// arrow until ArrowType is set.
        /// </summary>
        private Arrows m_arrowType;
        /// <summary>
        /// Shared pen that the Build methods change in place; it exists only inside BuildArrow's
        /// using block and is disposed when painting ends.
        /// </summary>
        private Pen arrow;
        private System.ComponentModel.IContainer components;
        private Color m_arrowFColor = Color.Black;
        private float m_arrowThickness = 3.0F;
        #endregion

        #region Constructors
        public XArrow()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
        }
        #endregion

        #region Enums and Properties
        public enum Arrows
        {
            LeftWard = 0,
            RightWard = 1,
            UpWard = 2,
            DownWard = 3,
            MultiDirectionHorizontal = 4,
            MultipleMultiDirectionalHorizontalLines = 5,
            MultiDirectionVertical = 6,
            MultiTopLeftToBottomRight = 7,
            MutliBottomLeftToTopRight = 8,
            // No arrow: 060's clock box shows none for the receive-selection clock modes, and OnPaint draws nothing for it.
            None = -1
        }

        /// <summary>
        /// The colour is read again on every paint, because each paint makes a fresh pen from this
        /// field.
        /// </summary>
        public Color ArrowForeColor
        {
            get { return m_arrowFColor; }
            set 
            {
                this.m_arrowFColor = value;
                this.Invalidate();
            }
        }
        
        [DefaultValue(3.0)]
        public float ArrowThickness
        {
            get { return m_arrowThickness; }
            set 
            { 
                this.m_arrowThickness = value;
                this.Invalidate();
            }
        }

        public Arrows ArrowType
        {
            get
            {
                return m_arrowType;
            }
            set
            {
                m_arrowType = value;
                this.Invalidate();
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// The arrow is drawn before base.OnPaint, so anything drawn by Paint event handlers lands
        /// on top of it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            BuildArrow(e);
            base.OnPaint(e);
        }
        #endregion

        #region Custom Methods
        /// <summary>
        /// Straight arrows run across the middle of the control: for the default 206 by 150 size,
        /// RightWard draws from (0, 75) to (206, 75) with the head at the right end.
        /// </summary>
        private void BuildArrow(PaintEventArgs e)
        {
            using (arrow = new Pen(m_arrowFColor, m_arrowThickness))
            {
                switch (m_arrowType)
                {
                    case Arrows.RightWard:
                        BuildRightWardArrow();
                        DrawArrow(e, this.arrow, 0.0F, ((float)this.Height) / 2.0F, (float)this.Width, ((float)this.Height / 2.0F));
                        break;
                        
                    case Arrows.LeftWard:
                        BuildLeftWardArrow();
                        DrawArrow(e, this.arrow, 0.0F, ((float)this.Height) / 2.0F, (float)this.Width, ((float)this.Height / 2.0F));
                        break;
                        
                    // Vertical lines run from the bottom edge to the top edge, so UpWard puts the
                    // head on the end cap at the top and DownWard puts it on the start cap at the
                    // bottom.
                    case Arrows.UpWard:
                        BuildUpWardArrow();
                        DrawArrow(e, this.arrow, ((float)this.Width) / 2.0F, (float)this.Height, ((float)this.Width / 2.0F), 0.0F);
                        break;
                        
                    case Arrows.DownWard:
                        BuildDownWardArrow();
                        DrawArrow(e, this.arrow, ((float)this.Width) / 2.0F, (float)this.Height, ((float)this.Width / 2.0F), 0.0F);
                        break;

                    case Arrows.MultiDirectionHorizontal:
                        BuildHorizontalMutidirectionalArrow();
                        DrawArrow(e, this.arrow, 0.0F, ((float)this.Height)/2.0F, (float)this.Width, ((float)this.Height/2.0F));
                        break;
                    // This builder draws all of its lines itself, so no DrawArrow call follows it
                    // here.
                    case Arrows.MultipleMultiDirectionalHorizontalLines:
                        BuildMutidirectionalHorizontalArrow(e);
                        break;
                    case Arrows.MultiDirectionVertical:
                        BuildMultiDirectionVerticalArrow(e);
                        DrawArrow(e, this.arrow, ((float)this.Width) / 2.0F, (float)this.Height, ((float)this.Width / 2.0F), 0.0F);
                        break;
                    // The builder draws the left and vertical segments and then leaves the pen
                    // with a flat start and an arrow end, which gives this final bottom segment
                    // its right-pointing head.
                    case Arrows.MultiTopLeftToBottomRight:
                        BuildMutidirectionalTopLeftToBottomRightArrow(e);
                        DrawArrow(e, this.arrow, ((float)this.Width) / 2.0F, (float)this.Height - m_arrowThickness, (float)this.Width, (float)this.Height - m_arrowThickness);
                        break;
                    // This builder draws all three segments itself, so no DrawArrow call follows
                    // it here.
                    case Arrows.MutliBottomLeftToTopRight:
                        BuildMutidirectionalBottomLeftToTopRightArrow(e);
                        break;

                }
            }
        }

        /// <summary>
        /// Draws one straight line with the pen passed in; the caps in effect are whatever the
        /// caller set before the call.
        /// </summary>
        private void DrawArrow(PaintEventArgs e, Pen arrow, float x1, float y1, float x2, float y2)
        {
            Graphics graphics = e.Graphics;
            graphics.DrawLine(arrow, x1, y1, x2, y2);
        }

        private void BuildRightWardArrow()
        {
            arrow.StartCap = LineCap.Flat;
            arrow.EndCap = LineCap.ArrowAnchor;
        }

        private void BuildLeftWardArrow()
        {
            arrow.StartCap = LineCap.ArrowAnchor;
            arrow.EndCap = LineCap.Flat;
        }

        private void BuildUpWardArrow()
        {
            arrow.StartCap = LineCap.Flat;
            arrow.EndCap = LineCap.ArrowAnchor;
        }

        private void BuildMultiDirectionVerticalArrow(PaintEventArgs e)
        {
            arrow.StartCap = LineCap.ArrowAnchor;
            arrow.EndCap = LineCap.ArrowAnchor;
        }

        private void BuildDownWardArrow()
        {
            arrow.StartCap = LineCap.ArrowAnchor;
            arrow.EndCap = LineCap.Flat;
        }

        private void BuildHorizontalMutidirectionalArrow()
        {
            arrow.StartCap = LineCap.ArrowAnchor;
            arrow.EndCap = LineCap.ArrowAnchor;
        }

        /// <summary>
        /// Draws two double-headed lines near the top and bottom edges, then three flat lines in
        /// the middle third of the width at three, four and five eighths of the height.
        /// </summary>
        private void BuildMutidirectionalHorizontalArrow(PaintEventArgs e)
        {
            arrow.StartCap = LineCap.ArrowAnchor;
            arrow.EndCap = LineCap.ArrowAnchor;
            DrawArrow(e, arrow, 0.0F, ((float)this.Height) /8.0F, (float)this.Width, ((float)this.Height/8.0F));
            // This line's y is computed in integer arithmetic, so for a height of 150 it lands at
            // 126 (7 times 18) instead of 131.25.
            DrawArrow(e, arrow, 0.0F, 7*(this.Height / 8), (float)this.Width, 7*(this.Height / 8));
            arrow.StartCap = LineCap.Flat;
            arrow.EndCap = LineCap.Flat;
            DrawArrow(e, arrow, (float)this.Width / 3.0F, 3.0F*((float)this.Height / 8.0F), 2.0F*((float)this.Width) / 3.0F, 3.0F*((float)this.Height / 8.0F));
            DrawArrow(e, arrow, (float)this.Width / 3.0F, 4.0F * ((float)this.Height / 8.0F), 2.0F * ((float)this.Width) / 3.0F, 4.0F * ((float)this.Height / 8.0F));
            DrawArrow(e, arrow, (float)this.Width / 3.0F, 5.0F * ((float)this.Height / 8.0F), 2.0F * ((float)this.Width) / 3.0F, 5.0F * ((float)this.Height / 8.0F));
        }

        /// <summary>
        /// Draws a left-pointing segment along the top half-width, then a vertical line through the
        /// centre. It ends by leaving an arrow end cap on the pen for the bottom segment that
        /// BuildArrow draws next.
        /// </summary>
        private void BuildMutidirectionalTopLeftToBottomRightArrow(PaintEventArgs e)
        {
            arrow.StartCap = LineCap.ArrowAnchor;
            arrow.EndCap = LineCap.Flat;
            DrawArrow(e, arrow, m_arrowThickness, m_arrowThickness, ((float)this.Width) / 2.0F, m_arrowThickness);
            arrow.StartCap = LineCap.Flat;
            arrow.EndCap = LineCap.Flat;
            DrawArrow(e, arrow, ((float)this.Width) / 2.0F, (float)this.Height - m_arrowThickness / 2.0F, ((float)this.Width) / 2.0F, m_arrowThickness/2.0F);
            // These caps are not used for any line here; they are meant for the bottom-right
            // segment that BuildArrow draws after this returns.
            arrow.StartCap = LineCap.Flat;
            arrow.EndCap = LineCap.ArrowAnchor;
        }
        /// <summary>
        /// Draws a left-pointing segment along the bottom-left half, then a vertical line through
        /// the centre, then a right-pointing segment along the top-right half. Each segment is
        /// inset by the pen thickness so the arrowheads stay inside the control.
        /// </summary>
        private void BuildMutidirectionalBottomLeftToTopRightArrow(PaintEventArgs e)
        {
            arrow.StartCap = LineCap.ArrowAnchor;
            arrow.EndCap = LineCap.Flat;
            DrawArrow(e, arrow, m_arrowThickness, (float)this.Height - m_arrowThickness, ((float)this.Width) / 2.0F, (float)this.Height - m_arrowThickness );
            arrow.StartCap = LineCap.Flat;
            arrow.EndCap = LineCap.Flat;
            DrawArrow(e, arrow, ((float)this.Width) / 2.0F, (float)this.Height - m_arrowThickness / 2.0F, ((float)this.Width) / 2.0F, m_arrowThickness / 2.0F);
            arrow.StartCap = LineCap.Flat;
            arrow.EndCap = LineCap.ArrowAnchor;
            DrawArrow(e, arrow, ((float)this.Width) / 2.0F, m_arrowThickness, (float)this.Width - m_arrowThickness , m_arrowThickness);
        }
        #endregion

        #region Free resources properly
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the arrow pen is already disposed at
            // the end of each paint.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // xArrow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "xArrow";
            this.Size = new System.Drawing.Size(206, 150);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
