/*
 * Shows a pass, fail or none result on a label as a bitmap plus a configurable text. Setting
 * ResultStatus, Result, ImageSize, ImageVisible or one of the result texts pushes the change into
 * the inherited Image and Text through UpdateImage and UpdateText. The control owns the bitmap it
 * currently displays, held in m_ownedImage, and disposes it when the bitmap is replaced or the
 * control is disposed. The same state is exposed to automation through explicitly implemented
 * interface members.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Drawing;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.Windows.Controls
{
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(XPassFailIndicator), "Resources.Pass16.png")]
    public class XPassFailIndicator : XLabel, IAvsPassFailIndicator, IAvsControl
    {
        private System.ComponentModel.IContainer components;
        private EPassFailIndicatorStatus m_passFailIndicatorStatus;
        private EPassFailImageSize m_passFailImageSize;
        private bool m_imageVisible;
        private bool m_textVisible;
        /// <summary>
        /// The bitmap created by UpdateImage that this control must dispose; it is null while no
        /// image is shown.
        /// </summary>
        private System.Drawing.Image m_ownedImage;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            // The owned image is released only after base disposal, so the label is torn down
            // before its bitmap goes away. Nulling the field makes a second Dispose call do
            // nothing here.
            if (disposing && m_ownedImage != null)
            {
                m_ownedImage.Dispose();
                m_ownedImage = null;
            }
        }

        /// <summary>
        /// The property setters called here run their update methods at once. Assigning
        /// ResultStatus last therefore fills Text with the pass text and loads the pass bitmap.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Text = "";
            this.Font = RalsanexFont.Tahoma9Regular;
            this.ImageVisible = true;
            this.TextVisible = true;
            this.ResultStatus = EPassFailIndicatorStatus.Pass;

            this.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.Name = "XPassFailIndicator";
            this.Size = new System.Drawing.Size(146, 23);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// m_text caches the text for the current status so TextVisible can restore it without
        /// re-running UpdateText.
        /// </summary>
        private string m_text = string.Empty;
        private string m_resultPassText = "PASS";
        private string m_resultFailText = "FAIL";
        private string m_resultNoneText = "--";

        public XPassFailIndicator()
        {
            InitializeComponent();
            UpdateImageAndText();
        }

        private void UpdateImageAndText()
        {
            UpdateImage();
            UpdateText();
        }

        private void UpdateImage()
        {
            // A hidden image and the None status both clear the label image, which also disposes
            // the previously owned bitmap.
            if (!ImageVisible || ResultStatus == EPassFailIndicatorStatus.None)
            {
                SetOwnedImage(null);
                return;
            }

            Bitmap fail_img;
            Bitmap pass_img;

            // Only Size16X16 selects the small bitmaps; every other size value uses the default
            // ones.
            var size = ImageSize;
            if (size == EPassFailImageSize.Size16X16)
            {
                fail_img = Properties.Resource.Fail16;
                pass_img = Properties.Resource.Pass16;
            }
            else
            {
                fail_img = Properties.Resource.Fail;
                pass_img = Properties.Resource.Pass;
            }

            // MakeTransparent runs on every update, on the bitmaps returned by
            // Properties.Resource, which hands out a new copy on each access.
            fail_img.MakeTransparent();
            pass_img.MakeTransparent();

            // The Fail and Pass branches keep one bitmap and dispose the other, so only the
            // displayed bitmap stays alive, held in m_ownedImage.
            switch (ResultStatus)
            {
                case EPassFailIndicatorStatus.Fail:
                    SetOwnedImage(fail_img);
                    pass_img.Dispose();
                    break;
                case EPassFailIndicatorStatus.Pass:
                    SetOwnedImage(pass_img);
                    fail_img.Dispose();
                    break;
                case EPassFailIndicatorStatus.None:
                    SetOwnedImage(null);
                    fail_img.Dispose();
                    pass_img.Dispose();
                    break;
            }
        }

        private void SetOwnedImage(System.Drawing.Image image)
        {
            // Image is switched first so the label never points at a bitmap that has already been
            // disposed. Passing the same instance again keeps it alive.
            Image = image;
            if (m_ownedImage != null && m_ownedImage != image)
            {
                m_ownedImage.Dispose();
            }
            m_ownedImage = image;
        }

        private void UpdateText()
        {
            switch (ResultStatus)
            {
                case EPassFailIndicatorStatus.Fail:
                    m_text = m_resultFailText;
                    break;
                case EPassFailIndicatorStatus.Pass:
                    m_text = m_resultPassText;
                    break;
                case EPassFailIndicatorStatus.None:
                    m_text = m_resultNoneText;
                    break;
            }

            // Example: with status Fail and TextVisible false, m_text becomes FAIL but Text stays
            // empty until TextVisible is set to true.
            Text = m_textVisible ? m_text : "";
        }

        public EPassFailIndicatorStatus ResultStatus
        {
            get
            {
                return m_passFailIndicatorStatus;
            }
            set
            {
                m_passFailIndicatorStatus = value;
                // The refresh runs on every assignment, even when the value is unchanged, so the
                // bitmap is reloaded each time.
                UpdateImageAndText();
            }
        }

        public string ResultPassText
        {
            set
            {
                m_resultPassText = value;
                // The new text is stored in any case, but it only appears on screen when it
                // belongs to the current status.
                UpdateText();
            }
            get
            {
                return m_resultPassText;
            }
        }

        public string ResultFailText
        {
            set
            {
                m_resultFailText = value;
                UpdateText();
            }
            get
            {
                return m_resultFailText;
            }
        }

        public string ResultNoneText
        {
            set
            {
                m_resultNoneText = value;
                UpdateText();
            }
            get
            {
                return m_resultNoneText;
            }
        }

        public bool Result
        {
            get
            {
                // None reads as false, the same as Fail.
                return (ResultStatus == EPassFailIndicatorStatus.Pass);
            }

            set
            {
                // Assigning through this property never produces the None status.
                ResultStatus = value ? EPassFailIndicatorStatus.Pass : EPassFailIndicatorStatus.Fail;
            }
        }

        public EPassFailImageSize ImageSize
        {
            get
            {
                return m_passFailImageSize;
            }

            set
            {
                m_passFailImageSize = value;
                // Only the image is refreshed, because the text does not depend on the size.
                UpdateImage();
            }
        }

        public bool ImageVisible
        {
            set
            {
                m_imageVisible = value;
                UpdateImage();
            }
            get
            {
                return m_imageVisible;
            }
        }

        public bool TextVisible
        {
            set
            {
                // The comparison skips redundant Text assignments. The cached m_text is reused
                // rather than recomputed from the status.
                if (value != m_textVisible)
                {
                    m_textVisible = value;
                    if (m_textVisible)
                    {
                        Text = m_text;
                    }
                    else
                    {
                        Text = "";
                    }
                }
            }
            get
            {
                return m_textVisible;
            }
        }

        AvsPassFailValue IAvsPassFailIndicator.Status
        {
            get 
            {
                switch (m_passFailIndicatorStatus)
                {
                    // Any status value outside the three named ones is reported as None.
                    default:
                    case EPassFailIndicatorStatus.None:
                        return AvsPassFailValue.None;

                    case EPassFailIndicatorStatus.Fail:
                        return AvsPassFailValue.Fail;

                    case EPassFailIndicatorStatus.Pass:
                        return AvsPassFailValue.Pass;
                }
            }
        }

        bool IAvsControl.Enabled
        {
            // Forwards to the inherited Control property, so automation sees the control's current
            // state.
            get { return Enabled; }
        }

        bool IAvsControl.Visible
        {
            get { return Visible; }
        }
    }
}
