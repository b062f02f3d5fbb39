/*
 * A ListView that joins an edit-mode protocol: gaining focus with an observer set puts it into
 * editing, and Return or Escape then raise EndEditMode and move focus to the nearest ancestor
 * implementing IActivableZone. With checkboxes shown, Return toggles the single selected item
 * instead of ending the edit. Navigation stop behavior is delegated to a NavigableControl built in
 * the constructor.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Ralsanex.Kernos.Windows.Controls
{
  public class XListView : System.Windows.Forms.ListView, IEditableControl
  {
    private bool m_editing = false;
    private NavigableControl m_navigableControl;
    private IEditionObserver m_editionObserver;

    public XListView() : base()
    {
      m_navigableControl = new NavigableControl(this, this, null, null, null);
    }

    protected override bool ProcessDialogKey(System.Windows.Forms.Keys keyData)
    {
      if (m_editing && keyData == Keys.Return && CheckBoxes == true)
      {
        if (SelectedItems.Count == 1)
        {
          SelectedItems[0].Checked = !SelectedItems[0].Checked;
          return true;
        }
      }
      // Escape returns false without calling the base, so while editing it is not handed to parent
      // dialog-key handling.
      if (m_editing && keyData == Keys.Escape)
      {
        return false;
      }
      return base.ProcessDialogKey (keyData);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Return)
      {
        // With exactly one selection, Return toggles the check and leaves editing on; only without
        // that does it end the edit.
        if (CheckBoxes == true && SelectedItems.Count == 1)
        {
          SelectedItems[0].Checked = !SelectedItems[0].Checked;
          return;
        }
        else if (m_editing == true)
        {
          this.OnEndEditMode();
          return;
        }
      }
      else if (e.KeyCode == Keys.Escape)
      {
        if (m_editing == true)
        {
          this.OnEndEditMode();
          return;
        }
      }
      base.OnKeyDown(e);
    }

    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus (e);
      // The observer is notified only on the transition into editing; without an observer, focus
      // alone never sets m_editing.
      if (m_editing == false && m_editionObserver != null)
      {
        m_editionObserver.NotifyEnterEditMode(this);
        m_editing = true;
      }
    }

    #region IEditableControl Members

    public bool EnterEditModeOnKeyDown()
    {
      this.Focus();
      m_editing = true;
      return false;
    }

    public bool EnterEditModeOnKeyUp()
    {
      return false;
    }

    public void SetEditionObserver(IEditionObserver editionObserver)
    {
      m_editionObserver = editionObserver;
    }

    public void CancelEdition()
    {
      m_editing = false;
    }

    #endregion

    event EventHandler EndEditModeEvent;
    public event EventHandler EndEditMode
    {
      add
      {
        // Locking on the instance serializes changes to the private delegate field.
        lock (this)
        {
          EndEditModeEvent += value;
        }
      }
      remove
      {
        lock (this)
        {
          EndEditModeEvent -= value;
        }
      }
    }

    void OnEndEditMode()
    {
      // Handlers run while m_editing is still true; editing is cleared and focus moved only
      // afterwards.
      if (EndEditModeEvent != null)
      {
        EndEditModeEvent(this, EventArgs.Empty);
      }
      m_editing = false;
      Control activableZone = GetActivableZone(this);
      if (activableZone != null)
      {
        activableZone.Focus();
      }
    }

    /// <summary>
    /// Checks the argument itself first, then recurses up the Parent chain, returning the first
    /// control implementing IActivableZone, or null at the top.
    /// </summary>
    protected Control GetActivableZone(Control control)
    {
      if (control == null)
      {
        return null;
      }
      IActivableZone activableZone = control as IActivableZone;
      if (activableZone != null)
      {
        return control;
      }
      else if (control.Parent != null)
      {
        return GetActivableZone(control.Parent);
      }
      return null;
    }

    [DefaultValue(NavigationStopCriteria.UseTabStop)]
    public NavigationStopCriteria NavigationStopCriteria
    {
      get{return m_navigableControl.NavigationStopCriteria;}
      set{m_navigableControl.NavigationStopCriteria = value;}
    }
  }
}
