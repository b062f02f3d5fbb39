/*
 * Holds the text, colors, font, images, alignment, check state, enabled flag and click Action of
 * one menu entry, plus its child collection and links to its parent and owning MenuBar. The
 * setters for text, colors, font, alignments, margins, check state and enabled state skip
 * unchanged values. Once MenuBar is set, they call MenuBar.PaintRequest(this) so that only the
 * button bound to this item redraws. Navigation relies on Items and ParentItem: an item with
 * children opens as a submenu, and ParentItem is where the bar returns on back.
 */
using System;
using Ralsanex.Kernos.AppModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms {

    public class MenuItem : ITypedCollectionBaseItem<MenuItem>, IScalable {

        private bool _enabled = true;
        private string _text = null;
        private object _tag = null;
        private System.Drawing.Printing.Margins _margins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
        private ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
        private ContentAlignment _imageAlign = ContentAlignment.MiddleCenter;
        private readonly ScaledImages _images = new ScaledImages();
        private Color _backColor;
        private Color _foreColor;
        private bool _checked = false;
        private Action _action = null;
        private bool _isBackItem = false;

        /// <summary>
        /// Wraps the font so Scale can resize it; the Font property reads and writes through this
        /// wrapper.
        /// </summary>
        private readonly ScaledFont _scaledFont;

        private MenuItem _parentItem = null;
        private MenuBar _menuBar = null;
        /// <summary>
        /// Created with this item as owner. MenuBar shows this collection as its button list while
        /// this item is selected.
        /// </summary>
        private readonly MenuItemCollection _items;

        public MenuItem() {
            _scaledFont = new ScaledFont(RalsanexFonts.CreateDefault());
            _items = new MenuItemCollection(this);

            // Set through the properties, but MenuBar is still null here, so no repaint is
            // requested.
            BackColor = RalsanexColors.PanelBack;
            ForeColor = RalsanexColors.HighlightText;
        }

        /// <summary>
        /// Explicit implementation used through the collection interface; it writes the same field
        /// as the public ParentItem.
        /// </summary>
        MenuItem ITypedCollectionBaseItem<MenuItem>.ParentItem {
            get {
                return _parentItem;
            }
            set {
                if (value != _parentItem) {
                    _parentItem = value;
                }
            }
        }

        /// <summary>
        /// MenuBar's back navigation moves here. When this is null and the item is selected,
        /// NavigateBack does nothing.
        /// </summary>
        public MenuItem ParentItem {
            get {
                return _parentItem;
            }
            set {
                _parentItem = value;
            }
        }

        /// <summary>
        /// MenuBar ignores clicks on a disabled item: there is no navigation, no event and no
        /// Action.
        /// </summary>
        public bool Enabled {
            get { return _enabled; }
            set {
                if (_enabled != value) {
                    _enabled = value;
                    if (_menuBar != null)
                        _menuBar.PaintRequest(this);
                }
            }
        }

        public string Text {
            get {
                return _text;
            }
            set {
                if (_text != value) {
                    _text = value;
                    if (_menuBar != null)
                        _menuBar.PaintRequest(this);
                }
            }
        }

        public object Tag {
            get {
                return _tag;
            }
            set {
                _tag = value;
            }
        }


        public ContentAlignment TextAlign {
            get { return _textAlign; }
            set {
                if (_textAlign != value) {
                    _textAlign = value;
                    if (_menuBar != null)
                        _menuBar.PaintRequest(this);
                }
            }
        }

        public ScaledImages Images {
            get { return _images; }
        }

        public ContentAlignment ImageAlign {
            get { return _imageAlign; }
            set {
                if (_imageAlign != value) {
                    _imageAlign = value;
                    if (_menuBar != null)
                        _menuBar.PaintRequest(this);
                }
            }
        }

        public Color BackColor {
            get {
                return _backColor;
            }
            set {
                if (_backColor != value) {
                    _backColor = value;
                    if (_menuBar != null)
                        _menuBar.PaintRequest(this);
                }
            }
        }

        public Color ForeColor {
            get {
                return _foreColor;
            }
            set {
                if (_foreColor != value) {
                    _foreColor = value;
                    if (_menuBar != null)
                        _menuBar.PaintRequest(this);
                }
            }
        }

        public Font Font {
            get {
                return _scaledFont.Font;
            }
            set {
                // Compared with Equals, so assigning an equal font requests no repaint.
                if (!_scaledFont.Font.Equals(value)) {
                    _scaledFont.Font = value;
                    if (_menuBar != null)
                        _menuBar.PaintRequest(this);
                }
            }
        }

        /// <summary>
        /// While null, property changes request no repaint. MenuBar assigns itself here for its own
        /// root and back items.
        /// </summary>
        public MenuBar MenuBar {
            get {
                return _menuBar;
            }
            set {
                _menuBar = value;
            }
        }

        public bool Checked {
            get { return _checked; }
            set {
                if (_checked != value) {
                    _checked = value;
                    if (_menuBar != null) {
                        _menuBar.PaintRequest(this);
                    }
                }
            }
        }

        public System.Drawing.Printing.Margins TextMargins {
            get {
                return _margins;
            }
            set {
                if (_margins != value) {
                    _margins = value;
                    if (_menuBar != null)
                        _menuBar.PaintRequest(this);
                }
            }
        }

        /// <summary>
        /// Runs after MenuBar raises MenuItemClicked for this item, for leaves and submenu items
        /// alike; when null, nothing runs.
        /// </summary>
        public Action Action {
            get { return _action; }
            set {
                _action = value;
            }
        }

        public MenuItemCollection Items {
            get {
                return _items;
            }
        }

        /// <summary>
        /// MenuBar sets this on its back entry.
        /// </summary>
        internal bool IsBackItem {
            get { return _isBackItem; }
            set { _isBackItem = value; }
        }


        #region IScalable members

        public void Scale(ScaleFactor factor, ScaleFrom scaleFrom) {

            // Goes through the TextMargins setter, so a changed margin also asks the bar to
            // redraw. The font is scaled without a repaint request.
            TextMargins = factor.ScaleMargins(TextMargins, scaleFrom);
            _scaledFont.Scale(factor);

        }

        #endregion
    }

}
