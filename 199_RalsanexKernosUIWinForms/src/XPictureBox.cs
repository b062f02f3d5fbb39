using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms {
	/// <summary>
	///  A picture box control with the ability to hand graphics
	///  scaling
	/// </summary>
	public class XPictureBox: PictureBox {
		
		#region Constructor and Member Variables
		
		/// <summary>
		/// the current scale of the control
		/// </summary>
		private ScaleFactor _scaleFactor = new ScaleFactor ();
		
		/// <summary>
		/// the images that form the base of the control
		/// </summary>
		private ScaledImages _scaledImages = new ScaledImages ();
		
		/// <summary>
		/// the back scaled images that are tiled
		/// </summary>
		private ScaledImages _backScaledImages = new ScaledImages ();

		/// <summary>
		/// flag to stop scaling of the picture
		/// </summary>
		private bool scalePicture = true;

		/// <summary>
		/// constructor that sets up event handlers to allow
		/// scaling of the image within
		/// </summary>
		public XPictureBox () {
			// Transparent back color needs SupportsTransparentBackColor, or assigning
			// Color.Transparent throws.
			SetStyle (ControlStyles.SupportsTransparentBackColor, true);	
			SetStyle (ControlStyles.ResizeRedraw, true);	
			BackColor = Color.Transparent;
			_scaledImages.ImageChanged += new EventHandler (OnScaledImageChanged);
			_backScaledImages.ImageChanged += new EventHandler (OnBackgroundScaledImageChanged);
		}
		
		/// <summary>
		/// dispose of the image collection
		/// </summary>
		protected override void Dispose (bool disposing) {
			if (disposing) {
				if (_scaledImages != null) {
					// Removes by delegate equality, so a new delegate for the same method detaches
					// the one added earlier.
					_scaledImages.ImageChanged -= new EventHandler (OnScaledImageChanged);
				}

				if (_backScaledImages != null) {
					_backScaledImages.ImageChanged -= new EventHandler (OnBackgroundScaledImageChanged);
				}
			}
            
			base.Dispose (disposing);
		}
		
		/// <summary>
		/// the set of images the control draws
		/// </summary>
		[ DefaultValue ((string)null) ]
		[ DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden) ]
		public ScaledImages ScaledImages {
			get {
				return _scaledImages;
			}
			
			// The old set is detached first so its image changes no longer reach this control.
			set {
				if (_scaledImages != null) {
					_scaledImages.ImageChanged -= new EventHandler (OnScaledImageChanged);
				}
				
				_scaledImages = value;
				
				if (_scaledImages != null) {
					_scaledImages.ImageChanged += new EventHandler (OnScaledImageChanged);
					Image = _scaledImages.GetScaledImage (_scaleFactor);
				} else {
					Image = null;
				}
			}
		}

		/// <summary>
		/// flag to stop scaling of the picture
		/// </summary>
		[ DefaultValue (true) ]
		public bool ScalePicture {
			get {
				return scalePicture;
			}
			
			set {
				scalePicture = value;
			}
		}

		/// <summary>
		/// The background scaled images collection
		/// </summary>
		[ DefaultValue ((string)null) ]
		[ DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden) ]
		public ScaledImages BackgroundScaledImages {
			get {
				return _backScaledImages;
			}

			set {
				if (_backScaledImages != null) {
					_backScaledImages.ImageChanged -= new EventHandler (OnBackgroundScaledImageChanged);
				}
				
				_backScaledImages = value;
				
				if (_backScaledImages != null) {
					_backScaledImages.ImageChanged += new EventHandler (OnBackgroundScaledImageChanged);
					BackgroundImage = _backScaledImages.GetScaledImage (_scaleFactor);
				} else {
					BackgroundImage = null;
				}
			}
		}
		
		#endregion // Constructor and Member Variables
		
		#region Base Method Overrides

		/// <summary>
		/// handles appropriate changes in scale of the control
		/// </summary>
		protected override void ScaleControl (SizeF factor, BoundsSpecified specified) {
			if (scalePicture) {
				// The scale factor accumulates each relative factor, so repeated scaling composes.
				_scaleFactor = _scaleFactor.FromRelative (factor, specified);
			
				if (_scaledImages != null) {
					Image = _scaledImages.GetScaledImage (_scaleFactor);
				}
				if (_backScaledImages != null) {
					BackgroundImage = _backScaledImages.GetScaledImage (_scaleFactor);
				}
				
				// Only called when scaling is on, so the control's bounds are left unscaled
				// otherwise.
				base.ScaleControl (factor, specified);
			}
		}

		#endregion // Base Method Overrides
		
		#region Event Handler Methods

		/// <summary>
		/// when the images change we need to get the new scaled image
		/// </summary>
		private void OnScaledImageChanged (object sender, EventArgs e) {
			// Reloads the image at the current scale whenever the image set changes.
			Image = _scaledImages.GetScaledImage (_scaleFactor);
		}

		/// <summary>
		/// when the background images change we need to get the new scaled image
		/// </summary>
		private void OnBackgroundScaledImageChanged (object sender, EventArgs e) {
			BackgroundImage = _backScaledImages.GetScaledImage (_scaleFactor);
		}

		#endregion // Event Handler Methods
	}
}
