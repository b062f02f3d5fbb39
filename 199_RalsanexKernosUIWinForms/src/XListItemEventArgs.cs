/*
 * Carries an item and its list index; the internal index setter lets the collection replace an
 * item's -1 with its real position.
 */
using System;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class XListItemEventArgs : System.EventArgs
    {
	private readonly XListItem _item;
	private int _index;

	public XListItemEventArgs(int index, XListItem item)
	{
	    _index = index;
	    _item = item;
	}

	public int Index
	{
	    get { return _index; }
	    internal set { _index = value; }
	}

	public XListItem Item
	{
	    get { return _item; }
	}
    }
}
