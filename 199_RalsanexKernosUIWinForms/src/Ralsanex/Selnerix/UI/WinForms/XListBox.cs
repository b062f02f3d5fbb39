/*
 * A list control that draws its own items into an off-screen bitmap and copies that bitmap onto
 * the control, with a child vertical scroll bar whose value is the index of the top visible item.
 * Each item can show a check box, a status image and one or more text lines, and the selected item
 * gets a highlight fill and outline. Changes to the item collection come in through collection
 * events that shift the selected index and trigger a repaint. Mouse and keyboard handlers share
 * the flags _mouseDown, _hitChk, _hitItem and _chkIndexClicked, so a check box press shows a
 * pressed image and the check toggles on release. BeginUpdate and EndUpdate suspend and resume
 * painting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Selnerix.UI.WinForms
{
  public class XListBox : System.Windows.Forms.Control
  {
    /// <summary>
    /// Raised once per toggle made through the mouse or the Space key, and also whenever the
    /// collection reports a checked change.
    /// </summary>
    public event System.EventHandler ItemCheck;
    public event System.EventHandler ItemClick;
    public event System.EventHandler SelectedIndexChanged;

    /// <summary>
    /// The scroll bar is parented to this control, so it is drawn over the right edge of the item
    /// area; it stays hidden until VerifyScrollbar finds more items than fit.
    /// </summary>
    public XListBox ()
    {
      // Layout uses this scaled height everywhere, while ItemHeight keeps the unscaled value.
      _scaledItemHeight = DpiHelper.ScaleY(_itemHeight);

      _items = new XListBoxItemCollection();
      _items.ItemChanged += new System.EventHandler(Item_Change);
      _items.ItemRemovedAt += new System.EventHandler(Item_RemovedAt);
      _items.ItemClear += new System.EventHandler(Item_Clear);
      _items.ItemChecked += new System.EventHandler(ListBoxItemCheck);
      _items.ItemAddedAt += new System.EventHandler(Item_AddedAt);

      BackColor = SystemColors.Window;

      _vScroll = new System.Windows.Forms.VScrollBar();
      _vScroll.Hide();
      _vScroll.Value = 0;
      _vScroll.ValueChanged += new System.EventHandler(vScrollcroll_ValueChanged);
      _vScroll.Visible = false;
      _vScroll.Parent = this;
      _vScroll.Width = 20;
    }

    /// <summary>
    /// Pairs with EndUpdate: while the flag is false, OnPaint returns at once and Item_Change skips
    /// its refresh.
    /// </summary>
    public void BeginUpdate ()
    {
      _shouldRefresh = false;
    }

    /// <summary>
    /// When true, a mouse-up on any enabled item toggles its check, and ItemClick is not raised.
    /// </summary>
    public bool ChkOnItemSelection
    {
      get
      {
        return chkOnItemSelection;
      }
      set
      {
        chkOnItemSelection = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Releases the scroll bar, the off-screen bitmap and its Graphics, and both line fonts.
    /// </summary>
    protected override void Dispose ( bool disposing )
    {
      if (disposing)
      {
        if (_vScroll != null)
        {
          _vScroll.Dispose();
          _vScroll = null;
        }

        if (_bmpScreen != null)
          _bmpScreen.Dispose();

        if (_gxScreen != null)
          _gxScreen.Dispose();

        if (_firstLineFont != null)
          _firstLineFont.Dispose();

        if (_nextLineFont != null)
          _nextLineFont.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Stores the factor so the check box images are fetched at the matching scale, then hands off
    /// to the virtual OnScaleControl, which subclasses can override.
    /// </summary>
    protected sealed override void ScaleControl(SizeF factor, BoundsSpecified specified)
    {
      _scaleFactor = new ScaleFactor(factor, specified);
      OnScaleControl(factor, specified);
    }

    protected virtual void OnScaleControl(SizeF factor, BoundsSpecified specified)
    {
      base.ScaleControl(factor, specified);
    }

    /// <summary>
    /// Paints one item into the off-screen bitmap at visual row itemCount (its index minus the top
    /// index). Passing a backColor that differs from the item's own BackColor is what marks it as
    /// selected. When fromPaint is false the bitmap is copied to the screen at once; DrawItems
    /// passes true and copies once after all rows.
    /// </summary>
    private void DrawItem (int itemIndex, int itemCount, Color backColor, bool fromPaint)
    {
      // No bitmap exists until the first paint after creation or a resize, so a repaint is
      // requested instead.
      if (_gxScreen == null)
      {
        Invalidate();
        return;
      }

      int leftStart = _checkBox ? 4 : 0;
      int doubleWBW = _borderWidth * 2;
      int width = Width;
      if (_vScroll.Visible)
        width = Width - _vScroll.Width;

      // The row rectangle starts at y = row × scaled height; with a height of 60, row 2 covers y
      // 120 to 179.
      Rectangle rectItem = new Rectangle(0, itemCount * _scaledItemHeight, width - doubleWBW * 2, _scaledItemHeight);

      XListBoxItem itemToDraw = _items[itemIndex];
      // When disabled or the highlight is hidden, the item's own color is forced, so it is drawn
      // as unselected.
      if (!Enabled || hideSelectedHilight)
        backColor = itemToDraw.BackColor;

      bool selectedColor = backColor != itemToDraw.BackColor;

      using (Brush brushItem = new System.Drawing.SolidBrush(selectedColor ? GraphicHelper.HlsTransform(_hilightColor, 0.7f, 0) : backColor))
      {
        _gxScreen.FillRectangle(brushItem, rectItem);
      }

      // The outline is one pixel smaller so its right and bottom edges fall inside the filled row.
      if (selectedColor)
      {
        using (Pen penItem = new System.Drawing.Pen(_hilightColor))
        {
          rectItem.Height -= 1;
          rectItem.Width -= 1;
          _gxScreen.DrawRectangle(penItem, rectItem);
        }
      }

      if (this._checkBox)
      {
        Image imgBox;
        if (Enabled && itemToDraw.Enabled)
        {
          if (itemToDraw.Checked)
            imgBox = XCheckBox.GetProperCheckbox(CheckboxState.CheckedNormal, _scaleFactor);
          else
            imgBox = XCheckBox.GetProperCheckbox(CheckboxState.UncheckedNormal, _scaleFactor);
        }
        else if (itemToDraw.Checked)
        {
          imgBox = XCheckBox.GetProperCheckbox(CheckboxState.CheckedDisabled, _scaleFactor);
        }
        else
        {
          imgBox = XCheckBox.GetProperCheckbox(CheckboxState.UncheckedDisabled, _scaleFactor);
        }
        // The image is centered vertically in the row: with a height of 60, row 1 and a 20 pixel
        // image, y = 30 + 60 − 10 = 80.
        _gxScreen.DrawImage(imgBox, new Rectangle(leftStart, (int) (_scaledItemHeight/2 + itemCount*_scaledItemHeight - imgBox.Height/2), imgBox.Width, imgBox.Height), 0, 0, imgBox.Width, imgBox.Height, System.Drawing.GraphicsUnit.Pixel);
        leftStart += 24;
      }

      // If this item has no status image but any other item has one, the text is still shifted by
      // the image width so text columns line up across rows.
      bool gotImg = false;

      if (itemToDraw.StatusImage != null)
      {
        Bitmap imgStatus;
        if (!Enabled && itemToDraw.DisabledStatusImage != null)
          imgStatus = itemToDraw.DisabledStatusImage;
        else
          imgStatus = itemToDraw.StatusImage;

        _gxScreen.DrawImage(imgStatus ,new Rectangle(leftStart + 1 , (int) (_scaledItemHeight/2 + itemCount*_scaledItemHeight - _statusImageSize.Height/2 + 2), imgStatus.Width, imgStatus.Height));
        gotImg = true;
      }
      else
      {
        foreach (XListBoxItem item in _items)
        {
          if (item.StatusImage != null)
          {
            gotImg = true;
            break;
          }
        }
      }

      if (gotImg)
        leftStart += _statusImageSize.Width;


      // All line-break styles are normalized to "\n" before splitting, so each element is one text
      // line.
      string[] textLines = itemToDraw.ToString().Replace("\r\n", "\n").Replace("\r", "\n").Split('\n');

      var textSize = _gxScreen.MeasureString(textLines[0], _firstLineFont);
      // The number of lines that fit is the row height divided by the height of the first line;
      // with a height of 60 and a 15 pixel line, 4 lines fit, reduced to the number of lines the
      // text has.
      var linesPaintable = (int) (_scaledItemHeight/textSize.Height);

      if (linesPaintable > textLines.Length)
        linesPaintable = textLines.Length;

      // In single-line mode only the first line is drawn, shortened by FitText to the available
      // width.
      if (!_multiLine)
      {
        linesPaintable = 1;
        if (!string.IsNullOrEmpty(textLines[0]))
          textLines[0] = textLines[0].FitText(_gxScreen, _firstLineFont, width, true);
      }


      using (SolidBrush brush = new SolidBrush(Enabled ? ForeColor : RalsanexColors.DisabledText))
      {
        for (int i = 0; i < linesPaintable; i++)
        {
          // The lines are centered as a block: height 60, line height 15, two lines give ytext 30
          // − 7.5 − 7.5 = 15 for the first and 30 for the second.
          float ytext = _scaledItemHeight/2 - textSize.Height/2;
          ytext -= textSize.Height/2*(linesPaintable - 1) - i*textSize.Height;

          // With no status images in the list the text gets a 3 pixel margin; otherwise it starts
          // right after the image column.
          float textStart = gotImg ? 0 : 3;

          var rectText = new RectangleF(textStart + leftStart, ytext + itemCount*_scaledItemHeight, width, Height);

          if (i == 0)
            _gxScreen.DrawString(textLines[i], _firstLineFont, brush, rectText);
          else
            _gxScreen.DrawString(textLines[i], _nextLineFont, brush, rectText);
        }
      }

      if (!fromPaint)
        RefreshScreenBitmap();
    }

    /// <summary>
    /// Rebuilds the whole bitmap from the scroll value: it clears it, draws DrawableCount rows
    /// starting at that index (including the partly visible last row) and copies the result to the
    /// screen once.
    /// </summary>
    private void DrawItems ()
    {
      if (_gxScreen == null)
      {
        Invalidate();
        return;
      }

      GraphicHelper.Clear(_gxScreen, BackColor);
      _topIndex = _vScroll.Value;
      int count = 0;
      for (int i = _topIndex; i < DrawableCount + _topIndex; i++)
      {
        if (i >= _items.Count)
          break;
        // A selected item drawn with the highlight also resets _selectedIndex to its index,
        // keeping the field in line with the items' Selected flags.
        if (_items[i].Selected && _selectableItems && !hideSelectedHilight)
        {
          _selectedIndex = i;
          DrawItem(i, count, _hilightColor, true);
        }
        else
          DrawItem(i, count, _items[i].BackColor, true);
        count++;
      }

      RefreshScreenBitmap();
    }

    /// <summary>
    /// Redraws only the check box image of the item, at x = 4 in its visual row, so its pressed or
    /// normal state can change without repainting the row.
    /// </summary>
    private void DrawProperCheckBox (int index)
    {
      if (_gxScreen == null)
      {
        Invalidate();
        return;
      }

      Image imgBox = GetCheckBoxImage(index);

      _gxScreen.DrawImage(imgBox, new Rectangle(4, (int) (_scaledItemHeight/2 + (index - _topIndex)*_scaledItemHeight - imgBox.Height/2), imgBox.Width, imgBox.Height), 0, 0, imgBox.Width, imgBox.Height, System.Drawing.GraphicsUnit.Pixel);
      RefreshScreenBitmap();
    }

    /// <summary>
    /// Both helpers draw in the row of _selectedIndex, so callers pass _selectedIndex and change
    /// that field between the two calls.
    /// </summary>
    private void DrawToDefault (int index)
    {
      DrawItem(index, _selectedIndex - _topIndex, _items[_selectedIndex].BackColor, false);
      _items[index].Selected = false;
    }

    private void DrawToSelected (int index)
    {
      DrawItem(index, _selectedIndex - _topIndex, _hilightColor, false);
      _items[index].Selected = true;
    }

    /// <summary>
    /// Turning painting back on and invalidating draws everything changed during the update in one
    /// pass.
    /// </summary>
    public void EndUpdate ()
    {
      _shouldRefresh = true;
      Invalidate();
    }

    /// <summary>
    /// Moves the scroll value only as far as needed: with 5 complete rows, scroll value 0 and index
    /// 7, the value becomes 3 so rows 3 to 7 are shown.
    /// </summary>
    private void EnsureVisible (int index)
    {
      if (index < _vScroll.Value)
      {
        if (index < 0)
          index = 0;

        _vScroll.Value = index;
      }
      else if (index >= (_vScroll.Value + this.CompleteViewableCount))
      {
        _vScroll.Value = index - this.CompleteViewableCount + 1;
      }
    }

    /// <summary>
    /// Picks the check box image from the item's checked state, the control's enabled state, and
    /// whether a check box press is in progress (_mouseDown and _hitChk both set).
    /// </summary>
    private Image GetCheckBoxImage (int index)
    {
      if (!_items[index].Checked)
      {
        if (!Enabled)
          return XCheckBox.GetProperCheckbox(CheckboxState.UncheckedDisabled, _scaleFactor);
        if (_mouseDown && _hitChk)
          return XCheckBox.GetProperCheckbox(CheckboxState.UncheckedClicked, _scaleFactor);
        return XCheckBox.GetProperCheckbox(CheckboxState.UncheckedNormal, _scaleFactor);
      }

      if (_items[index].Checked)
      {
        if (!Enabled)
          return XCheckBox.GetProperCheckbox(CheckboxState.CheckedDisabled, _scaleFactor);
        if (_mouseDown && _hitChk)
          return XCheckBox.GetProperCheckbox(CheckboxState.CheckedClicked, _scaleFactor);
        return XCheckBox.GetProperCheckbox(CheckboxState.CheckedNormal, _scaleFactor);
      }

      if (!Enabled)
        return XCheckBox.GetProperCheckbox(CheckboxState.UnknownDisabled, _scaleFactor);
      if (_mouseDown)
        return XCheckBox.GetProperCheckbox(CheckboxState.UnknownClicked, _scaleFactor);
      return XCheckBox.GetProperCheckbox(CheckboxState.UnknownNormal, _scaleFactor);
    }

    /// <summary>
    /// An insert at or before the selection moves the selected item down: with item 4 selected, an
    /// insert at 2 makes the selected index 5.
    /// </summary>
    private void Item_AddedAt (object sender, System.EventArgs e)
    {
      if (_items.AddedIndex <= _selectedIndex)
      {
        _selectedIndex++;
        OnSelectedIndexChanged(EventArgs.Empty);
      }

      Invalidate();
    }

    private void Item_Change (object sender, System.EventArgs e)
    {
      if (_shouldRefresh)
      {
        VerifyScrollbar();
        Invalidate();
      }
    }

    /// <summary>
    /// Clearing the list hides the scroll bar, returns it to the top and drops the selection.
    /// </summary>
    private void Item_Clear (object sender, System.EventArgs e)
    {
      _vScroll.Visible = false;
      _vScroll.Value = 0;
      _selectedIndex = -1;
      Invalidate();
    }

    /// <summary>
    /// Removing the selected item clears the selection; removing an item above it shifts the index
    /// up by one.
    /// </summary>
    private void Item_RemovedAt (object sender, System.EventArgs e)
    {
      if (_items.RemovedAtIndex == _selectedIndex)
      {
        _selectedIndex = -1;
        OnSelectedIndexChanged(EventArgs.Empty);
      }

      if (_items.RemovedAtIndex < _selectedIndex)
      {
        _selectedIndex--;
        OnSelectedIndexChanged(EventArgs.Empty);
      }

      // Stepping the scroll value down and back up raises ValueChanged, which redraws from the
      // current top; at the top a plain repaint is requested.
      if (_topIndex != 0)
      {
        _vScroll.Value--;
        _vScroll.Value++;
      }
      else
      {
        Invalidate();
      }
    }

    /// <summary>
    /// True for indexes from the top index up to two rows past the fully visible rows, which covers
    /// the partly visible last row; with top 3 and 5 complete rows, indexes 3 to 9 pass.
    /// </summary>
    private bool itemIsVisible (int index)
    {
      return (index >= _topIndex) && !(index > (this.CompleteViewableCount + 1 + _topIndex));
    }

    /// <summary>
    /// Handles checked changes reported by the collection; the mouse and keyboard paths detach it
    /// while they toggle so they can raise ItemCheck themselves once.
    /// </summary>
    private void ListBoxItemCheck (object sender, System.EventArgs e)
    {
      Invalidate();
      OnItemCheck(EventArgs.Empty);
    }

    protected override void OnDoubleClick (System.EventArgs e)
    {
      // The double-click is passed on only when the row under the last mouse-down holds an item,
      // so clicks on the empty area below the list are ignored.
      if ((_vScroll.Value + _lastMouseDown.Y/_scaledItemHeight) < _items.Count)
      {
        base.OnDoubleClick(e);
      }
    }

    protected virtual void OnItemCheck (EventArgs e)
    {
      if (this.ItemCheck != null)
      {
        this.ItemCheck(this, e);
      }
    }

    /// <summary>
    /// Takes focus first, since VerticalScrollValue ignores changes while the control is not
    /// focused.
    /// </summary>
    protected virtual void OnItemClick (EventArgs e)
    {
      if (!this.Focused)
      {
        this.Focus();
      }
      if (this.ItemClick != null)
      {
        this.ItemClick(this, e);
      }
    }

    protected override void OnKeyDown (System.Windows.Forms.KeyEventArgs e)
    {
      // Keys act only while something is selected.
      if (_selectedIndex > -1)
      {
        switch (e.KeyCode)
        {
          case System.Windows.Forms.Keys.Space:
            // Space only shows the pressed check box here; _hitChk stays true so OnKeyUp does the
            // toggle.
            if (_checkBox)
            {
              _chkIndexClicked = _selectedIndex;
              _mouseDown = true;
              _hitChk = true;

              DrawProperCheckBox(_selectedIndex);

              _mouseDown = false;
              _hitChk = true;
            }
            break;
          case System.Windows.Forms.Keys.Prior:
            DrawToDefault(_selectedIndex);
            // Page Up and Page Down move by the number of complete rows, clamped to the scroll bar
            // range, whose Maximum VerifyScrollbar sets to the last item index.
            _selectedIndex = Math.Max(_vScroll.Minimum, _selectedIndex - CompleteViewableCount);
            DrawToSelected(_selectedIndex);
            EnsureVisible(_selectedIndex);
            OnSelectedIndexChanged(EventArgs.Empty);

            break;
          case System.Windows.Forms.Keys.Next:
            DrawToDefault(_selectedIndex);
            _selectedIndex = Math.Min(_vScroll.Maximum, _selectedIndex + CompleteViewableCount);
            DrawToSelected(_selectedIndex);
            EnsureVisible(_selectedIndex);
            OnSelectedIndexChanged(EventArgs.Empty);
            break;
          case System.Windows.Forms.Keys.End:
            DrawToDefault(_selectedIndex);
            _selectedIndex = _items.Count - 1;
            DrawToSelected(_selectedIndex);
            EnsureVisible(_selectedIndex);
            OnSelectedIndexChanged(EventArgs.Empty);
            break;
          case System.Windows.Forms.Keys.Home:
            DrawToDefault(_selectedIndex);
            _selectedIndex = 0;
            DrawToSelected(_selectedIndex);
            EnsureVisible(_selectedIndex);
            OnSelectedIndexChanged(EventArgs.Empty);
            break;
          case System.Windows.Forms.Keys.Up:
            if (_selectedIndex > _vScroll.Minimum)
            {
              DrawToDefault(_selectedIndex);
              _selectedIndex--;
              DrawToSelected(_selectedIndex);
              EnsureVisible(_selectedIndex);
              OnSelectedIndexChanged(EventArgs.Empty);
            }
            break;
          case System.Windows.Forms.Keys.Down:
            if (_selectedIndex < _vScroll.Maximum)
            {
              DrawToDefault(_selectedIndex);
              _selectedIndex++;
              DrawToSelected(_selectedIndex);
              EnsureVisible(_selectedIndex);
              OnSelectedIndexChanged(EventArgs.Empty);
            }
            break;
        }
      }

      base.OnKeyDown(e);
    }

    protected override void OnKeyUp (System.Windows.Forms.KeyEventArgs e)
    {
      // The check is toggled with the collection handler detached, then ItemCheck is raised once.
      if ((e.KeyCode == System.Windows.Forms.Keys.Space) && _hitChk && (_selectedIndex != -1))
      {
        _items.ItemChecked -= new EventHandler(ListBoxItemCheck);
        _items[_selectedIndex].Checked = !_items[_selectedIndex].Checked;
        _items.ItemChecked += new EventHandler(ListBoxItemCheck);
        OnItemCheck(EventArgs.Empty);
        if (_selectedIndex == _chkIndexClicked)
          DrawProperCheckBox(_selectedIndex);
      }
      base.OnKeyUp(e);
    }

    protected override void OnMouseDown (System.Windows.Forms.MouseEventArgs e)
    {
      // Stored for OnDoubleClick, which maps this point to a row.
      _lastMouseDown = new Point(e.X, e.Y);

      if (!this.Focused)
        this.Focus();
      if (_selectableItems && (_items.Count != 0))
      {
        // The item index is the scroll value plus the row under the pointer: height 60, scroll
        // value 3 and y = 130 give row 2 and index 5.
        int indexClicked = _vScroll.Value + e.Y / _scaledItemHeight;

        if ((indexClicked < _items.Count) && _items[indexClicked].Enabled)
        {
          int itemCount = e.Y / _scaledItemHeight;
          if (e.Button == System.Windows.Forms.MouseButtons.Left)
          {
            _mouseDown = true;
            // The check box hit area is x from 5 to 24 and y within 10 pixels of the row center;
            // in the example above the center is 150, so y from 140 to 160 hits.
            if ((((e.X > 4) && (e.X <= 24)) && ((e.Y >= (((_scaledItemHeight / 2) - 10) + (indexClicked * _scaledItemHeight)) - (_vScroll.Value * _scaledItemHeight)))) && (e.Y <= ((((_scaledItemHeight / 2) + 10) + (indexClicked * _scaledItemHeight)) - (_vScroll.Value * _scaledItemHeight)) && _checkBox))
            {
              // On a check box hit the pressed image is drawn while _mouseDown is still true, then
              // _mouseDown is cleared; the selection does not change and the toggle waits for
              // mouse-up.
              _chkIndexClicked = indexClicked;
              _hitChk = true;
              _hitItem = false;
              DrawProperCheckBox(indexClicked);
              _mouseDown = false;
              base.OnMouseDown(e);
              return;
            }
            _hitChk = false;
            _hitItem = true;
            // The old selection is redrawn unselected only if its row is near the view, but its
            // Selected flag is always cleared.
            if ((_selectedIndex != -1) && (_selectedIndex != indexClicked))
            {
              if (itemIsVisible(_selectedIndex))
                DrawItem(_selectedIndex, _selectedIndex - _topIndex, _items[_selectedIndex].BackColor, false);
              _items[_selectedIndex].Selected = false;
            }
            DrawItem(indexClicked, itemCount, _hilightColor, false);
            _items[indexClicked].Selected = true;
            _selectedIndex = indexClicked;
            OnSelectedIndexChanged(EventArgs.Empty);
            // Clicking the partly visible row just below the complete rows scrolls down one item
            // so that row is fully shown.
            if (indexClicked == (this.CompleteViewableCount + _vScroll.Value))
            {
              _vScroll.Value++;
            }
          }
          else
          {
            // Other buttons end any press so the following mouse-up does not treat it as an item
            // or check box hit.
            _mouseDown = false;
            _hitItem = false;
          }
        }
      }
      base.OnMouseDown(e);
    }

    /// <summary>
    /// While the left button is held after a check box press, leaving the box redraws it in the
    /// normal state and returning redraws it pressed, in the manner of a push button.
    /// </summary>
    protected override void OnMouseMove (MouseEventArgs e)
    {
      int indexClicked = _vScroll.Value + e.Y/_scaledItemHeight;

      if (e.Button == MouseButtons.Left)
      {
        if (((e.X <= 4) || (e.X > 24)) || ((e.Y < ((_scaledItemHeight/2) - 10 + (_chkIndexClicked*_scaledItemHeight)) - (_vScroll.Value*_scaledItemHeight))) || ((e.Y >= ((_scaledItemHeight/2) + 10 + _chkIndexClicked*_scaledItemHeight) - (_vScroll.Value*_scaledItemHeight)) && _checkBox))
        {
          if (_hitChk)
          {
            // At this draw _hitChk is still true but _mouseDown is false, so the normal image is
            // chosen; _mouseDown is then set so the return branch below can run.
            if (_chkIndexClicked != -1)
              DrawProperCheckBox(_chkIndexClicked);
            _hitChk = false;
            _mouseDown = true;
          }
        }
        else if (((((e.X > 4) && (e.X <= 24)) && ((e.Y >= (((_scaledItemHeight/2) - 10) + (_chkIndexClicked*_scaledItemHeight)) - (_vScroll.Value*_scaledItemHeight)))) && (e.Y <= ((((_scaledItemHeight/2) + 10) + (_chkIndexClicked*_scaledItemHeight)) - (_vScroll.Value*_scaledItemHeight)) && _checkBox)) && _mouseDown)
        {
          // Coming back over the same item's box restores _hitChk, so a mouse-up there still
          // toggles.
          if (_chkIndexClicked == indexClicked)
          {
            _hitChk = true;
            DrawProperCheckBox(_chkIndexClicked);
          }
          _hitItem = false;
          _mouseDown = false;
        }
      }
      base.OnMouseMove(e);
    }

    protected override void OnMouseUp (MouseEventArgs e)
    {
      if (_vScroll != null)
      {
        // The early returns inside the try still pass through the finally block, so the press
        // state is always reset and the base handler always runs.
        try
        {
          if ((_items.Count == 0) || !_selectableItems)
            return;

          int indexClicked = _vScroll.Value + e.Y/_scaledItemHeight;

          if (indexClicked >= _items.Count)
            return;
          if (!_items[indexClicked].Enabled)
            return;
          // A plain item click raises ItemClick; a check box press released over the same item, or
          // any click while ChkOnItemSelection is set, toggles the check instead.
          if (_hitItem & !chkOnItemSelection)
          {
            OnItemClick(EventArgs.Empty);
          }
          else if ((_hitChk && (_chkIndexClicked == indexClicked)) || chkOnItemSelection)
          {
            _items.ItemChecked -= new EventHandler(ListBoxItemCheck);
            _items[indexClicked].Checked = !_items[indexClicked].Checked;
            _items.ItemChecked += new EventHandler(ListBoxItemCheck);
            OnItemCheck(EventArgs.Empty);
            DrawProperCheckBox(indexClicked);
          }
        }
        catch (ArgumentOutOfRangeException)
        {
        }
        finally
        {
          // A value of -1 means no check box press is pending.
          _chkIndexClicked = -1;
          _mouseDown = false;
          base.OnMouseUp(e);
        }
      }
      else
      {
        base.OnMouseUp(e);
      }
    }

    protected override void OnMouseWheel (MouseEventArgs e)
    {

      switch (_mouseWheelMode)
      {
        case MouseWheelMode.Scroll:
          // A negative delta scrolls down one item; VerticalScrollValue drops the change when out
          // of range or when the control lacks focus.
          if (e.Delta < 0)
            VerticalScrollValue += 1;
          else
            VerticalScrollValue -= 1;
          break;
        case MouseWheelMode.ChangeSelection:

          // In this mode the wheel moves the selection one item through the SelectedIndex setter,
          // stopping at both ends of the list.
          if (Enabled && _selectableItems && _items.Count > 0)
          {
            if (e.Delta < 0)
            {
              if (SelectedIndex < _items.Count - 1)
                SelectedIndex += 1;
            }
            else
            {
              if (SelectedIndex > 0)
                SelectedIndex -= 1;
            }
          }

          break;
      }

      base.OnMouseWheel(e);
    }

    protected override void OnPaintBackground (PaintEventArgs pevent)
    {
      //Does nothing so only painting is done on Paint
    }

    protected override void OnPaint (System.Windows.Forms.PaintEventArgs e)
    {
      // Nothing is drawn while between BeginUpdate and EndUpdate.
      if (!_shouldRefresh)
        return;

      // An empty list is cleared to the background, its selection dropped and the scroll bar
      // hidden.
      if (_items.Count <= 0)
      {
        GraphicHelper.Clear(e.Graphics, base.BackColor);
        _selectedIndex = -1;
        _vScroll.Visible = false;
      }


      // The border is drawn directly on the control; the bitmap is later placed inside it at an
      // offset of _borderWidth.
      if (_borderStyle == BorderStyle.FixedSingle)
        using (Pen pen = new Pen(_borderColor))
          e.Graphics.DrawRectangle(pen, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);

      if (_items.Count > 0)
      {
        // The bitmap is sized to the client area minus the border on each side and is recreated
        // when it is missing or the border width changed.
        if (_bmpScreen == null || _borderChanged)
        {
          if (_bmpScreen != null)
            _bmpScreen.Dispose();

          if (_gxScreen != null)
            _gxScreen.Dispose();

          _bmpScreen = new Bitmap(Width - _borderWidth*2, Height - _borderWidth*2);
          _gxScreen = System.Drawing.Graphics.FromImage(_bmpScreen);
        }
        _borderChanged = false;


        DrawItems();
        VerifyScrollbar();
      }

      base.OnPaint(e);
    }

    protected override void OnResize (System.EventArgs e)
    {
      // The bitmap and its Graphics are released here; the next paint recreates both at the new
      // size.
      if (_bmpScreen != null)
      {
        _bmpScreen.Dispose();
        _bmpScreen = null;
      }
      if (_gxScreen != null)
      {
        _gxScreen.Dispose();
        _gxScreen = null;
      }
      Invalidate();
      base.OnResize(e);
    }

    protected virtual void OnSelectedIndexChanged (EventArgs e)
    {
      if (SelectedIndexChanged != null)
      {
        this.SelectedIndexChanged(this, e);
      }
    }

    /// <summary>
    /// Copies the bitmap onto the control through CreateGraphics, so drawing done outside a paint
    /// event appears at once.
    /// </summary>
    private void RefreshScreenBitmap ()
    {
      if (_bmpScreen != null)
      {
        using(Graphics g = CreateGraphics())
        {
          g.DrawImage(_bmpScreen, _borderWidth, _borderWidth);
        }
      }
    }

    /// <summary>
    /// Follows the designer's Reset and ShouldSerialize naming for MouseWheelMode, with Scroll as
    /// the default that is not serialized.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private void ResetMouseWheelMode ()
    {
      _mouseWheelMode = MouseWheelMode.Scroll;
    }

    /// <summary>
    /// True when the index lies outside the fully visible rows.
    /// </summary>
    private bool ScrollIsNeeded (int index)
    {
      return ((index < _vScroll.Value) || (index >= (_vScroll.Value + this.CompleteViewableCount)));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    private bool ShouldSerializeMouseWheelMode ()
    {
      return _mouseWheelMode != MouseWheelMode.Scroll;
    }

    /// <summary>
    /// Shows the scroll bar only when there are more items than complete rows, sets its page size
    /// to that row count and its Maximum to the last item index, so the scroll value ranges over
    /// item indexes.
    /// </summary>
    private void VerifyScrollbar ()
    {
      int borderOffset;
      if (_items.Count > this.CompleteViewableCount)
      {
        if (!_vScroll.Visible)
          _vScroll.Visible = true;
        if (_vScroll.LargeChange != this.CompleteViewableCount)
          _vScroll.LargeChange = this.CompleteViewableCount;
      }
      else
      {
        if (_vScroll.Visible)
          _vScroll.Visible = false;
        if ((_vScroll.Maximum != _items.Count - 1) && (_items.Count > 0))
          _vScroll.Maximum = _items.Count - 1;
        return;
      }
      borderOffset = 0;
      switch (_borderStyle)
      {
        case BorderStyle.None:
          break;
        case BorderStyle.FixedSingle:
          borderOffset = 1;
          break;
        case BorderStyle.Fixed3D:
          borderOffset = 2;
          break;
      }
      // The scroll bar is placed against the right edge inside the border and given the full inner
      // height.
      if (_vScroll.Bounds != new Rectangle(this.Width - _vScroll.Width - borderOffset, borderOffset, _vScroll.Width, this.Height - borderOffset * 2))
      {
        _vScroll.Bounds = new Rectangle(this.Width - _vScroll.Width - borderOffset, borderOffset, _vScroll.Width, this.Height - borderOffset * 2);
      }
      if (_vScroll.Maximum != (_items.Count - 1))
      {
        _vScroll.Maximum = _items.Count - 1;
      }
    }

    /// <summary>
    /// Every scroll value change redraws all visible rows from the new top index.
    /// </summary>
    private void vScrollcroll_ValueChanged (object sender, System.EventArgs e)
    {
      DrawItems();
    }

    public BorderStyle BorderStyle
    {
      get
      {
        return _borderStyle;
      }
      set
      {
        // Fixed3D is stored as FixedSingle, so the border width is 1 or 0 and the bitmap offset
        // matches it.
        if (value == BorderStyle.Fixed3D)
          value = BorderStyle.FixedSingle;

        if (value != _borderStyle)
        {
          _borderStyle = value;
          _borderWidth = value == BorderStyle.FixedSingle ? 1 : 0;
          // The flag makes the next paint recreate the bitmap at the new inner size.
          _borderChanged = true;
          VerifyScrollbar();
          Invalidate();
        }
      }
    }

    public Color BorderColor
    {
      get
      {
        return _borderColor;
      }
      set
      {
        _borderColor = value;
        Invalidate();
      }
    }

    public bool CheckBox
    {
      get
      {
        return _checkBox;
      }
      set
      {
        _checkBox = value;
        Invalidate();
      }
    }

    /// <summary>
    /// When true, selected items are painted with their own background, with no highlight fill or
    /// outline.
    /// </summary>
    public bool HideSelectedHilight
    {
      get
      {
        return hideSelectedHilight;
      }
      set
      {
        hideSelectedHilight = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Rows that fit completely: Height 302, border 1 and item height 60 give (302 − 2) / 60 = 5.
    /// </summary>
    private int CompleteViewableCount
    {
      get
      {
        return ((this.Height - (_borderWidth*2))/_scaledItemHeight);
      }
    }

    /// <summary>
    /// Rows that are at least partly visible, plus one: the same 302 pixel height gives 302 / 60 +
    /// 1 = 6.
    /// </summary>
    private int DrawableCount
    {
      get
      {
        return ((this.Height/_scaledItemHeight) + 1);
      }
    }

    /// <summary>
    /// Each font setter builds a new font with one value changed, disposes the old one and
    /// repaints.
    /// </summary>
    public FontStyle FirstLineFontStyle
    {
      get
      {
        return _firstLineFont.Style;
      }
      set
      {
        var oldFont = _firstLineFont;
        _firstLineFont = new System.Drawing.Font(_firstLineFont.Name, _firstLineFont.Size, value);
        oldFont.Dispose();
        Invalidate();
      }
    }

    public float FirstLineFontSize
    {
      get
      {
        return _firstLineFont.Size;
      }
      set
      {
        var oldFont = _firstLineFont;
        _firstLineFont = new System.Drawing.Font(_firstLineFont.Name, value, _firstLineFont.Style);
        oldFont.Dispose();
        Invalidate();
      }
    }

    public FontStyle NextLineFontStyle
    {
      get
      {
        return _nextLineFont.Style;
      }
      set
      {
        var oldFont = _nextLineFont;
        _nextLineFont = new System.Drawing.Font(_nextLineFont.Name, _nextLineFont.Size, value);
        oldFont.Dispose();
        Invalidate();
      }
    }

    public float NextLineFontSize
    {
      get
      {
        return _nextLineFont.Size;
      }
      set
      {
        var oldFont = _nextLineFont;
        _nextLineFont = new System.Drawing.Font(_nextLineFont.Name, value, _nextLineFont.Style);
        oldFont.Dispose();
        Invalidate();
      }
    }

    public override System.Drawing.Font Font
    {
      get
      {
        return base.Font;
      }
      // The family name comes from the new font, while each line font keeps its own size and
      // style.
      set
      {
        base.Font = value;
        var oldFirstFont = _firstLineFont;
        var oldNextFont = _nextLineFont;
        _firstLineFont = new System.Drawing.Font(base.Font.Name, _firstLineFont.Size, _firstLineFont.Style);
        _nextLineFont = new System.Drawing.Font(base.Font.Name, _nextLineFont.Size, _nextLineFont.Style);
        oldFirstFont.Dispose();
        oldNextFont.Dispose();
        Invalidate();
      }
    }

    public System.Drawing.Size StatusImageSize
    {
      get
      {
        return _statusImageSize;
      }
      set
      {
        _statusImageSize = value;
        Invalidate();
      }
    }

    /// <summary>
    /// Only a changed value is applied, and the scaled height is computed again from it.
    /// </summary>
    public int ItemHeight
    {
      get
      {
        return _itemHeight;
      }
      set
      {
        if (value != _itemHeight)
        {
          _itemHeight = value;
          _scaledItemHeight = DpiHelper.ScaleY(value);
          Invalidate();
        }
      }
    }

    public XListBoxItemCollection Items
    {
      get
      {
        return _items;
      }
    }

    public MouseWheelMode MouseWheelMode
    {
      get
      {
        return _mouseWheelMode;
      }
      set
      {
        _mouseWheelMode = value;
      }
    }

    public bool Multiline
    {
      get
      {
        return _multiLine;
      }
      set
      {
        _multiLine = value;
        Invalidate();
      }
    }

    public bool SelectableItems
    {
      get
      {
        return _selectableItems;
      }
      set
      {
        _selectableItems = value;
        // Turning selection off clears every item's Selected flag and the selected index.
        if (!value)
        {
          foreach (XListBoxItem tempItem in _items)
          {
            tempItem.Selected = false;
          }
          _selectedIndex = -1;
        }
        Invalidate();
      }
    }

    public int SelectedIndex
    {
      get
      {
        return _selectedIndex;
      }
      // Ignored when items are not selectable; the value must be -1 or a valid item index,
      // otherwise ArgumentOutOfRangeException is thrown.
      set
      {
        if (_selectableItems)
        {
          if ((value > (_items.Count - 1)) || (value < -1))
          {
            throw new System.ArgumentOutOfRangeException();
          }

          int currentVariable = _selectedIndex;
          _selectedIndex = value;

          // Before the first paint there is no bitmap, so only the Selected flags change and the
          // event is raised; any failure while clearing the old flag is swallowed.
          if (_bmpScreen == null && value != -1)
          {
            _items[value].Selected = true;
            try
            {
              if (currentVariable != -1)
                _items[currentVariable].Selected = false;
            }
            catch {}
            OnSelectedIndexChanged(EventArgs.Empty);
            return;
          }


          if (_items.Count > 0)
          {
            if (currentVariable != -1)
            {
              _items[currentVariable].Selected = false;
              if (itemIsVisible(currentVariable))
                DrawItem(currentVariable, currentVariable - _topIndex, _items[currentVariable].BackColor, false);
            }

            if (value != -1)
            {
              _items[value].Selected = true;
              DrawItem(value, value - _topIndex, _hilightColor, false);
            }


            // Selecting the partly visible row just below the complete rows scrolls one item;
            // otherwise the view scrolls when the item before the new selection is out of view.
            if (value == (this.CompleteViewableCount + _vScroll.Value))
              _vScroll.Value++;
            else if (ScrollIsNeeded(_selectedIndex - 1))
              EnsureVisible(_selectedIndex);
          }

          OnSelectedIndexChanged(EventArgs.Empty);
        }
      }
    }

    public int VerticalScrollBarWidth
    {
      get
      {
        return _vScroll.Width;
      }
      set
      {
        _vScroll.Width = value;
        Invalidate();
      }
    }

    public int VerticalScrollValue
    {
      get
      {
        return _vScroll.Value;
      }
      // Applied only while focused and when the value lies from 0 to items minus complete rows: 10
      // items and 5 complete rows allow 0 to 5.
      set
      {
        if (value >= 0 && value <= (_items.Count - this.CompleteViewableCount))
          if (Focused)
            _vScroll.Value = value;
      }
    }

    private int _borderWidth = 1;
    private BorderStyle _borderStyle = BorderStyle.FixedSingle;
    private Color _borderColor = SystemColors.WindowFrame;
    /// <summary>
    /// Index of the item whose check box was pressed, or -1 when there is none.
    /// </summary>
    private int _chkIndexClicked = -1;
    private System.Drawing.Font _firstLineFont = RalsanexFonts.CreateDefault();
    private System.Drawing.Font _nextLineFont = RalsanexFonts.CreateDefault();
    private Color _hilightColor = SystemColors.Highlight;
    private Size _statusImageSize = new Size(16, 16);
    private int _itemHeight = 60;
    private MouseWheelMode _mouseWheelMode = MouseWheelMode.Scroll;
    private bool _multiLine = true;
    private bool _selectableItems = true;
    private int _selectedIndex = -1;
    private bool _shouldRefresh = true;
    private ScaleFactor _scaleFactor = new ScaleFactor();

    private bool _borderChanged = false;
    /// <summary>
    /// Off-screen surface holding all visible rows; DrawItem, DrawProperCheckBox and DrawItems draw
    /// through _gxScreen, and RefreshScreenBitmap copies it to the control.
    /// </summary>
    private Bitmap _bmpScreen;
    private System.Drawing.Graphics _gxScreen;
    private bool _checkBox;
    private bool _hitChk = false;
    private bool _hitItem = false;
    private int _scaledItemHeight;
    private XListBoxItemCollection _items;
    private Point _lastMouseDown;
    private bool _mouseDown = false;
    private bool hideSelectedHilight;
    private bool chkOnItemSelection;
    /// <summary>
    /// Index of the item in the top row, taken from the scroll value at the last DrawItems call.
    /// </summary>
    private int _topIndex = 0;
    private VScrollBar _vScroll;
  }
}
