/*
 * Shows a long list of elements as fixed-height rows, creating an ElementControl and a one-pixel
 * FloatingLine only for rows that scroll into view. SetStreamingWindow turns a scroll offset and
 * viewport size into a range of row indices, and RefreshSteamingWindow fills that range, keeping
 * rows already built. Row positions are index times ElementHeight, so Remove and RelocateControls
 * recover each row's index from its Y coordinate. Check, expand and select events from every row
 * are passed on through the panel's own events, with the row control as sender.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.Catalog.Optical.Cuif.Views.Elements;
using Ralsanex.Kernos.UI.Framework.Mvp;
using Ralsanex.Catalog.Optical.Model.Elements;
using Ralsanex.Catalog.Optical.Views.Elements;

namespace Ralsanex.Catalog.Optical.Cuif.Controls
{
    public class ScrollablePanel : Panel
    {
        /// <summary>
        /// Height of each separator line in pixels; ElementHeight reserves this one extra pixel per
        /// row.
        /// </summary>
        private const int LineWidth = 1;

        public event EventHandler<ElementEventArgs> Expanded;
        public event EventHandler<ElementEventArgs> Checked;
        public event EventHandler<ElementEventArgs> Selected;

        /// <summary>
        /// Holds one slot per element index, filled at construction with null and replaced only
        /// when that row first enters the streaming window.
        /// </summary>
        private readonly List<FloatingLine> _lines;
        private readonly Dictionary<IElement, ElementControl> _controls;
        private readonly ElementList _elementList;
        private int _startIndex;
        private int _endIndex;


        public ScrollablePanel(ElementList elementList)
        {
            _elementList = elementList;
			_controls = new Dictionary<IElement, ElementControl>();
            _lines = new List<FloatingLine>();
            for(int index = 0; index < elementList.Count; index++) 
                _lines.Add(null);
            
            _startIndex = 0;
            // End below start makes the refresh loop run zero times until SetStreamingWindow is
            // called.
            _endIndex = -1;
        }

        public int ElementCount
        {
            get { return _elementList.Count; }
        }

        public int ElementHeight
        {
            get { return ElementControl.ControlHeight + 1; }
        }

        public int TotalHeight
        {
            get { return ElementCount * ElementHeight; }
        }

        
        public void SetStreamingWindow(int y, Size size)
        {
            SuspendLayout();

            // Example: with ElementHeight 25, y 100 and a height of 200, the start is row 4,
            // stepped back to 3, and the end is 3 + 10 = 13, clamped to the last element.
            _startIndex = (y/ElementHeight);
            if (_startIndex > 0)
                _startIndex--;

            // The two extra rows cover rows cut off at the top and bottom edges.
            var numberOfElementsInView = (size.Height/ElementHeight) + 2;
            _endIndex = _startIndex + numberOfElementsInView;
            if (_endIndex >= ElementCount)
                _endIndex = ElementCount - 1;

            RefreshSteamingWindow();

            ResumeLayout();
        }

        private void RefreshSteamingWindow()
        {
            for (var i = _startIndex; i <= _endIndex; i++)
            {
                var element = _elementList[i];
                if (!(_controls.ContainsKey(element)))
                {
                    // Copied to a local so the lambda captures this iteration's value, not the
                    // loop variable.
                    var index = i;
                    GetElementControl(element, () => index);
                }
                else
                {
                    _controls[element].Width = Width;
                }

                if (_lines[i] == null)
                {
                    _lines[i] = CreateLine(i);
                }
                else
                {
                    _lines[i].Width = Width;
                }
            }
        }

        private FloatingLine CreateLine(int index)
        {
            var line = new FloatingLine();
            Controls.Add(line);
            line.Location = GetLineLocation(index);
            line.Size = new Size(Width, LineWidth);
            line.Visible = true;
            // Keeps the line drawn above the element control that shares its Y position.
            line.BringToFront();
            return line;
        }

        /// <summary>
        /// Takes the index as a delegate so it is only computed when a new control must be built; a
        /// negative index, as from IndexOf on an element not in the list, yields null and creates
        /// nothing.
        /// </summary>
        private ElementControl GetElementControl(IElement element, Func<int> getIndex)
        {
            if (_controls.ContainsKey(element))
                return _controls[element];

            var index = getIndex();
            if (index < 0)
                return null;

            var ctrl = new ElementControl(element, _elementList.IsCheckable);
            ctrl.Checked += OnElementChecked;
            ctrl.Expanded += OnElementExpanded;
            ctrl.Selected += OnElementSelected;
            Controls.Add(ctrl);
            ctrl.Location = GetElementLocation(index);
            ctrl.Width = Width;
            ctrl.Visible = true;
            _controls[element] = ctrl;

            return ctrl;
        }

        private void OnElementExpanded(object sender, ElementEventArgs e)
        {
            if (Expanded != null)
                Expanded(sender, e);
        }

        private void OnElementSelected(object sender, ElementEventArgs e)
        {
            if (Selected != null)
                Selected(sender, e);
        }

        private void OnElementChecked(object sender, ElementEventArgs e)
        {
            if (Checked != null)
                Checked(sender, e);
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Nothing to resize until at least one element control has been created.
            if(_controls == null || _controls.Count == 0)
                return;

            for(var i = _startIndex; i <= _endIndex && i < _lines.Count; i++) 
                if(_lines[i] != null)
                    _lines[i].Width = Width;

            // Only controls at or below the start row are widened; rows above it keep their old
            // width until refreshed.
            var controls = GetControls(_startIndex);
            foreach (var ctrl in controls)
                ctrl.Width = Width;
        }

        private ElementControl[] GetControls(int startIndex)
        {
            var startY = startIndex*ElementHeight;
            // Selects controls whose top lies at or below the given row and orders them top to
            // bottom.
            return _controls.Values.Where(x => x.Location.Y >= startY).OrderBy(x => x.Location.Y).ToArray();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Detaches the forwarding handlers so the row controls no longer call back into this
            // panel.
            foreach (var ctrl in _controls.Values)
            {
                ctrl.Checked -= OnElementChecked;
                ctrl.Expanded -= OnElementExpanded;
                ctrl.Selected -= OnElementSelected;
            }

            _controls.Clear();
        }

        public ElementControl FindElementControl(IElement element)
        {
            if (element == null)
                return null;

            // Builds the control on demand if missing, even for a row outside the streaming
            // window.
            return GetElementControl(element, () => _elementList.IndexOf(element));
        }
        public void Remove(IElement toRemove)
        {
            // An element without a control is ignored, so its line slot stays in _lines.
            if (!_controls.ContainsKey(toRemove))
                return;

            SuspendLayout();

            var toRemoveCtrl = _controls[toRemove];
            // Integer division recovers the row index, since each control sits at index times
            // ElementHeight.
            var elementIndex = toRemoveCtrl.Location.Y / ElementHeight;
            _controls.Remove(toRemove);
            Controls.Remove(toRemoveCtrl);

            var lineControl = _lines[elementIndex];
            // Removing the slot shifts every later line down one index, matching the rows that
            // move up.
            _lines.RemoveAt(elementIndex);
            Controls.Remove(lineControl);

            RelocateControls(elementIndex, _elementList.Count - 1);
            ResumeLayout();
        }

        private void RelocateControls(int startIndex, int endIndex)
        {
            // Controls below the removed row move up by one row.
            var ctrls = GetControls(startIndex);
            for(var i=0; i < ctrls.Length; i++)
            {
                // Example: a control at Y 125 with ElementHeight 25 is row 5 and moves to row 4, Y
                // 100.
                ctrls[i].Location = GetElementLocation(ctrls[i].Location.Y / ElementHeight - 1);
                ctrls[i].Width = Width;
            }

            for (var i = startIndex; i <= endIndex; i++)
            {
                // Skips rows with no line yet. A line made later takes its location
                // from its index in CreateLine.
                if (_lines[i] == null)
                    continue;

                _lines[i].Location = GetLineLocation(i);
                _lines[i].Width = Width;
                _lines[i].BringToFront();
            }
        }

        private Point GetElementLocation(int index)
        {
            return new Point(0, index * ElementHeight);
        }
        private Point GetLineLocation(int index)
        {
            // Places the line at the top edge of the following row, one ElementHeight below the
            // row's own top.
            return new Point(0, (index+1) * ElementHeight);
        }
    }
}
