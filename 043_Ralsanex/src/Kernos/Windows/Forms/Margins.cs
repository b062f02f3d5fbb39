/*
 * Four mutable edge margins, each defaulting to 3, that raise the internal PropertyChange event
 * after any single side is set through its property. The four-argument constructor writes the
 * fields directly, so it raises nothing.
 */
using System;

namespace Ralsanex.Kernos.Windows.Forms;

public class Margins
{
    internal event EventHandler PropertyChange;

    private int left = 3;
    private int right = 3;
    private int top = 3;
    private int bottom = 3;

    public Margins(int left, int top, int right, int bottom)
    {
        this.left = left;
        this.top = top;
        this.bottom = bottom;
        this.right = right;
    }

    public Margins()
    {
    }

    public int Left
    {
        get { return left; }
        set
        {
            left = value;
            OnPropertyChange(System.EventArgs.Empty);
        }
    }

    public int Top
    {
        get { return top; }
        set
        {
            top = value;
            OnPropertyChange(System.EventArgs.Empty);
        }
    }

    public int Right
    {
        get { return right; }
        set
        {
            right = value;
            OnPropertyChange(System.EventArgs.Empty);
        }
    }

    public int Bottom
    {
        get { return bottom; }
        set
        {
            bottom = value;
            OnPropertyChange(System.EventArgs.Empty);
        }
    }

    public override bool Equals(object obj)
    {
        // The as cast gives null for objects that are not Margins, and those compare unequal.
        Margins m = obj as Margins;
        return (!object.ReferenceEquals(m, null) &&
            (m.Top == top &&
            m.Left == left &&
            m.Bottom == bottom &&
            m.Right == right));
    }

    protected virtual void OnPropertyChange(EventArgs e)
    {
        if (PropertyChange != null)
        {
            PropertyChange(this, e);
        }
    }

    public override int GetHashCode()
    {
        // Equal instances always share top, so this agrees with Equals; setting Top changes the
        // hash of an instance already stored in a hash set.
        return top;
    }
}
