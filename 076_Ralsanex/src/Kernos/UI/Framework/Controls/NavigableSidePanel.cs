namespace Ralsanex.Kernos.UI.Framework.Controls {
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	
	using Ralsanex.Kernos.Windows.Controls;

	/// <summary>
	/// The NavigableSidePanel defines a zone where header controls, such as the <see cref="AmberInformationPanel" />,
	/// are added.
	/// </summary>
	public class NavigableSidePanel : NavigableZone {
		private System.ComponentModel.IContainer components;

		#region IDisposable Members

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		/// <param name="disposing">
		/// <b>true</b> if the system is in the process of terminating (which means that any object in the system may have
		/// been terminated already (just because they happened to be in the garbage waiting to be reclaimed), or <b>false</b>
		/// if this method is called as a result of explicitly invoking <see cref="Dispose()" />
		/// </param>
		protected override void Dispose( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}

		#endregion

		#endregion
		// ==================== METHODS ====================
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="NavigableSidePanel"/> class.
		/// </summary>
		public NavigableSidePanel() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.BackColor = RalsanexColors.PanelBackColor;
		}

		#endregion
		#region Event Handler Methods

		#region Paint Event Handlers


		/// <summary>
		/// The gradient is drawn by DrawBackground alone, so any change to the background look
		/// belongs there.
		/// </summary>
		private void DrawGradient( Graphics graphics ) {
			DrawBackground( graphics );
		}

		/// <summary>
		/// Fills the whole control, not just the clip rectangle, so the result does not depend on
		/// which region was invalidated.
		/// </summary>
		private void DrawBackground( Graphics graphics ) {
			// Clears the target first so no earlier content shows through any area the brush
			// leaves unfilled.
			graphics.Clear( Color.White );

			Rectangle bgrect = new Rectangle( 0, 0, this.Width, this.Height );
			Color topColor = RalsanexColors.PanelBackColor;
			Color bottomColor = RalsanexColors.PanelLightBackColor;
			// Horizontal mode runs the gradient from left to right, so "top" and "bottom" here are
			// really the left and right edges.
			Brush bgBrush = new LinearGradientBrush( bgrect, topColor, bottomColor, LinearGradientMode.Horizontal );
			// Nine blend points at steps of 0.125 from 0 to 1; position and factor arrays must
			// stay the same length.
			Blend bgBlend = new Blend( 9 );
			bgBlend.Positions[0] = 0.0F;
			bgBlend.Positions[1] = 0.125F;
			bgBlend.Positions[2] = 0.25F;
			bgBlend.Positions[3] = 0.375F;
			bgBlend.Positions[4] = 0.5F;
			bgBlend.Positions[5] = 0.625F;
			bgBlend.Positions[6] = 0.75F;
			bgBlend.Positions[7] = 0.875F;
			bgBlend.Positions[8] = 1.0F;

			// Factors rise fast and then level off: a quarter of the way across the colour is
			// already 40% toward the light end, and at the midpoint it is 70%.
			bgBlend.Factors[0] = 0.0F;
			bgBlend.Factors[1] = 0.2F;
			bgBlend.Factors[2] = 0.4F;
			bgBlend.Factors[3] = 0.6F;
			bgBlend.Factors[4] = 0.7F;
			bgBlend.Factors[5] = 0.8F;
			bgBlend.Factors[6] = 0.9F;
			bgBlend.Factors[7] = 0.95F;
			bgBlend.Factors[8] = 1.0F;

			( bgBrush as LinearGradientBrush ).Blend = bgBlend;
			graphics.FillRectangle( bgBrush, bgrect );
			// The brush holds a GDI+ handle, so it is released once the fill is done.
			bgBrush.Dispose();
		}
		#endregion
		#region Paint


		/// <summary>
		/// Paints the background of the control.
		/// </summary>
		/// <param name="e">A <see cref="PaintEventArgs"/> that contains information about the control to paint.</param>
		protected override void OnPaintBackground( PaintEventArgs e ) {
			// Do nothing, this prevents the entire control
			// from being painted with the same color and
			// the gradient being painted over top.
		}

		/// <summary>
		/// Paints the control.
		/// </summary>
		/// <param name="e">A <see cref="PaintEventArgs"/> that contains information about the control to paint.</param>
		protected override void OnPaint( PaintEventArgs e ) {
			// A bitmap cannot be created if the width or height is 0
			if ( base.Width > 0 && base.Height > 0 ) {
				// Paints off-screen first and copies the result in one step, which keeps the
				// gradient from flickering while it is redrawn.
				using ( Bitmap off_bitmap = new Bitmap( base.Width, base.Height ) ) {
					using ( Graphics g = Graphics.FromImage( off_bitmap ) ) {
						DrawGradient( g );
						// The bitmap has the size of the whole control, while the target is the
						// client area; when those sizes differ the image is scaled.
						e.Graphics.DrawImage( off_bitmap, this.ClientRectangle );
					}
				}
			}
		}
		#endregion

		#endregion
	}
}
