using System;
using Steema.TeeChart.Drawing;

namespace Ralsanex.Otdr.Windows.Forms.Graph
{
    /// <summary>A title of a graph (the chart's header or an axis title): its text, shown while Active.</summary>
    [CLSCompliant(false)]
    public class AnnotationCustom
    {
        private readonly TextShape shape;

        public AnnotationCustom(TextShape shape)
        {
            this.shape = shape;
        }

        public bool Active
        {
            get { return this.shape.Visible; }
            set { this.shape.Visible = value; }
        }

        public string Text
        {
            get { return this.shape.Text; }
            set { this.shape.Text = value; }
        }

        /// <summary>The shape drawn: its font and colours.</summary>
        public TextShape Shape
        {
            get { return this.shape; }
        }
    }
}
