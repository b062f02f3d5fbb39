using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Push button of this library: the Windows.Controls button (pressed look, keypad navigation)
    /// that shows the image of ScaledImages for its scale factor.
    /// </summary>
    public class XButton : Ralsanex.Kernos.Windows.Controls.XButton
    {
        private ScaledImages _scaledImages;
        private ScaleFactor _scaleFactor = new ScaleFactor();

        public XButton()
        {
            ScaledImages = new ScaledImages();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScaledImages ScaledImages
        {
            get { return _scaledImages; }
            set
            {
                if (_scaledImages != null)
                    _scaledImages.ImageChanged -= OnScaledImageChanged;
                _scaledImages = value;
                if (_scaledImages != null)
                    _scaledImages.ImageChanged += OnScaledImageChanged;
                UpdateImage();
            }
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            _scaleFactor = _scaleFactor.FromRelative(factor, specified);
            UpdateImage();
            base.ScaleControl(factor, specified);
        }

        private void OnScaledImageChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void UpdateImage()
        {
            if (_scaledImages != null && _scaledImages.Image100 != null)
                Image = _scaledImages.GetScaledImage(_scaleFactor);
        }
    }
}
