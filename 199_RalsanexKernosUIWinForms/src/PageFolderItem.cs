/*
 * Holds the display settings of one entry in a PageFolder: text, image, alignments, margins, font,
 * and normal, selected and hover colors. Every setter that affects drawing ignores an unchanged
 * value; otherwise it stores the value and, when a parent is set, asks that parent to repaint just
 * this item's button. The image comes from a ScaledImages set and is resolved for the stored scale
 * factor when a set is assigned and whenever it raises ImageChanged. Disabling the item clears the
 * parent's selection if this item is the one selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class PageFolderItem : Component, ITypedCollectionBaseItem<PageFolder>
    {
        private bool m_enabled = true;
        private string m_text;
        private object m_tag;
        private ContentAlignment m_textAlign = ContentAlignment.MiddleLeft;
        /// <summary>
        /// Starts as an empty set subscribed in the constructor; the subscription is dropped when
        /// the set is replaced or the item is disposed.
        /// </summary>
        private ScaledImages m_scaledImages = new ScaledImages();
        /// <summary>
        /// The image resolved from m_scaledImages for m_scaleFactor; it changes only when a set is
        /// assigned or ImageChanged fires.
        /// </summary>
        private Image m_image;
        private ContentAlignment m_imageAlign = ContentAlignment.MiddleLeft;
        private Color m_selectedForeColor = RalsanexColors.NormalText;
        private Color m_selectedBackColor = RalsanexColors.DarkSelectedBack;
        private Color m_selectedBackColor2 = RalsanexColors.LightSelectedBack;
        private Color m_backColor;
        private Color m_foreColor;
        private Color m_hoverBackColor1 = RalsanexColors.DarkHoverBack;
        private Color m_hoverBackColor2 = RalsanexColors.LightHoverBack;
        /// <summary>
        /// The owning PageFolder; while it is null, changes are stored without any repaint.
        /// </summary>
        private PageFolder m_parent;
        /// <summary>
        /// Default left insets of 4 pixels for the image and 6 for the text; Scale adjusts both.
        /// </summary>
        private Margins m_imageMargins = new Margins(4, 0, 0, 0);
        private Margins m_textMargins = new Margins(6, 0, 0, 0);
        /// <summary>
        /// Stays at its default until Scale provides the control's factor.
        /// </summary>
        private ScaleFactor m_scaleFactor = new ScaleFactor();
        private Font m_font;

        public PageFolderItem()
        {
            m_backColor = RalsanexColors.PanelBack;
            m_foreColor = RalsanexColors.HighlightText;
            m_scaledImages.ImageChanged += OnScaledImagesCommitted;
            m_font = RalsanexFonts.CreateDefault();
        }

        public PageFolder ParentItem
        {
            get { return m_parent; }
            // Plain assignment, with no repaint and no check that the parent's Items contains this
            // item.
            set { m_parent = value; }
        }

        [DefaultValue(true)]
        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled != value)
                {
                    m_enabled = value;
                    // The repaint comes before any change of selection, so the button shows the
                    // new enabled state first.
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                    // Disabling the selected item sets the parent's SelectedIndex to -1, which
                    // raises SelectedIndexChanged; enabling an item never selects it.
                    if (!value && ParentItem != null)
                    {
                        int index = ParentItem.SelectedIndex;
                        // The index is checked against Items before use, and the reference
                        // comparison makes sure the selection really is this item.
                        if (index >= 0 && index < ParentItem.Items.Count && ParentItem.Items[index] == this)
                            ParentItem.SelectedIndex = -1;
                    }
                }
            }
        }

        public string Text
        {
            get { return m_text; }
            set
            {
                if (m_text != value)
                {
                    m_text = value;
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        public object Tag
        {
            get { return m_tag; }
            set
            {
                // Tag is not drawn, so changing it requests no repaint.
                if (m_tag != value)
                    m_tag = value;
            }
        }

        public ContentAlignment TextAlign
        {
            get { return m_textAlign; }
            set
            {
                if (m_textAlign != value)
                {
                    m_textAlign = value;
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        public ScaledImages ScaledImages
        {
            get { return m_scaledImages; }
            set
            {
                if (m_scaledImages != value)
                {
                    // Unhooks the old set first, so it can no longer push images into this item.
                    if (m_scaledImages != null)
                        m_scaledImages.ImageChanged -= OnScaledImagesCommitted;
                    m_scaledImages = value;
                    if (m_scaledImages != null)
                    {
                        // Resolves the image straight away for the current scale factor, so the
                        // new set takes effect without waiting for its ImageChanged event.
                        m_image = m_scaledImages.GetScaledImage(m_scaleFactor);
                        m_scaledImages.ImageChanged += OnScaledImagesCommitted;
                    }
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        public ContentAlignment ImageAlign
        {
            get { return m_imageAlign; }
            set
            {
                if (m_imageAlign != value)
                {
                    m_imageAlign = value;
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        public Margins ImageMargins
        {
            get { return m_imageMargins; }
            set
            {
                // Margins compares the four sides by value, so assigning equal margins causes no
                // repaint.
                if (m_imageMargins != value)
                {
                    m_imageMargins = value;
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        public Margins TextMargins
        {
            get { return m_textMargins; }
            set
            {
                if (m_textMargins != value)
                {
                    m_textMargins = value;
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        public Color BackColor
        {
            get { return m_backColor; }
            set
            {
                if (m_backColor != value)
                {
                    m_backColor = value;
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        public Color ForeColor
        {
            get { return m_foreColor; }
            set
            {
                if (m_foreColor != value)
                {
                    m_foreColor = value;
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        public Font Font
        {
            get { return m_font; }
            set
            {
                if (m_font != value)
                {
                    m_font = value;
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        public Color SelectedForeColor
        {
            get { return m_selectedForeColor; }
            set
            {
                if (m_selectedForeColor != value)
                {
                    m_selectedForeColor = value;
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        public Color SelectedBackColor
        {
            get { return m_selectedBackColor; }
            set
            {
                if (m_selectedBackColor != value)
                {
                    m_selectedBackColor = value;
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        public Color SelectedBackColor2
        {
            get { return m_selectedBackColor2; }
            set
            {
                if (m_selectedBackColor2 != value)
                {
                    m_selectedBackColor2 = value;
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        public Color HoverBackColor1
        {
            get { return m_hoverBackColor1; }
            set
            {
                if (m_hoverBackColor1 != value)
                {
                    m_hoverBackColor1 = value;
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        public Color HoverBackColor2
        {
            get { return m_hoverBackColor2; }
            set
            {
                if (m_hoverBackColor2 != value)
                {
                    m_hoverBackColor2 = value;
                    if (m_parent != null)
                        m_parent.PaintRequest(this);
                }
            }
        }

        private void OnScaledImagesCommitted(object sender, EventArgs eventArgs)
        {
            // Each ImageChanged picks the variant that matches the stored factor, then repaints
            // only this item's button.
            m_image = m_scaledImages.GetScaledImage(m_scaleFactor);
            if (m_parent != null)
                m_parent.PaintRequest(this);
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks so the ScaledImages set no longer holds a reference to this item or calls
            // back into it.
            if (disposing && m_scaledImages != null)
                m_scaledImages.ImageChanged -= OnScaledImagesCommitted;
            base.Dispose(disposing);
        }

        public void Scale(ScaleFactor scaleFactor, ScaleFrom scaleFrom)
        {
            // The stored factor is used for later image lookups; the current image is re-resolved
            // only on the next ImageChanged or set assignment.
            m_scaleFactor = scaleFactor;
            // Margins go through the property setters, so each scaled value repaints this item
            // when a parent is set.
            ImageMargins = scaleFactor.ScaleMargins(ImageMargins, scaleFrom);
            TextMargins = scaleFactor.ScaleMargins(TextMargins, scaleFrom);
        }
    }
}
