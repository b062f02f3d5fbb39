/*
 * Holds one list entry's key, text, check state, read-only flag, image indexes and date text,
 * optionally copied from a ListItemRow. Its setters raise ItemTextChanged or ItemCheckedChanged
 * with index -1, so an owning collection that subscribed can fill in the real position and pass
 * the change on.
 */
using System;
using System.ComponentModel;
using Ralsanex.Kernos.AppModel;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class XListItem
    {
	/// <summary>
	/// Internal so code in the assembly can set the state directly; doing so skips the Checked
	/// setter and raises no event.
	/// </summary>
	internal bool isChecked;
	internal bool isSelected;
	private string key;
	private string title;
	private string summary;
	private int expandCount = 0;
	private bool isReadOnly = false;
	private int itemImageIndex = -1;
	private int status1ImageIndex = -1;
	private int status2ImageIndex = -1;
	private string dateAndTime;

	internal event EventHandler<XListItemEventArgs> ItemTextChanged;
	internal event EventHandler<XListItemEventArgs> ItemCheckedChanged;

	public XListItem() {}

	/// <summary>
	/// Copies each row field once; later edits to the row do not reach this item.
	/// </summary>
	public XListItem(ListItemRow row)
	{
	    key = row.Key;
	    title = row.Title;
	    summary = row.Summary;
	    expandCount = row.ExpandCount;
	    isChecked = row.Checked;
	    isReadOnly = row.ReadOnly;
	    itemImageIndex = row.ItemImageIndex;
	    status1ImageIndex = row.Status1ImageIndex;
	    status2ImageIndex = row.Status2ImageIndex;
	    dateAndTime = row.DateAndTime;
	}

	public string Title
	{
	    get { return title; }
	    set { title = value; RaiseItemTextChanged(); }
	}

	public string Summary
	{
	    get { return summary; }
	    set { summary = value; RaiseItemTextChanged(); }
	}

	public int ExpandCount
	{
	    get { return expandCount; }
	    set { expandCount = value; RaiseItemTextChanged(); }
	}

	public bool ReadOnly
	{
	    get { return isReadOnly; }
	    set { isReadOnly = value; RaiseItemTextChanged(); }
	}

	/// <summary>
	/// Raises ItemCheckedChanged only when the value flips, so setting true twice raises once.
	/// </summary>
	public bool Checked
	{
	    get { return isChecked; }
	    set
	    {
		if (value != isChecked)
		{
		    isChecked = value; 
		    RaiseItemCheckedChanged();
		}
	    }
	}

	public bool Selected
	{
	    get { return isSelected; }
	}

	/// <summary>
	/// Changing the key raises no event, although the collection finds items and table rows by it.
	/// </summary>
	public string Key
	{
	    get { return key; }
	    set { key = value; }
	}

	/// <summary>
	/// The image index setters skip the event when the value is unchanged, while Title, Summary,
	/// ExpandCount and ReadOnly raise it on every set.
	/// </summary>
	public int ItemImageIndex
	{
	    get { return itemImageIndex; }
	    set
	    {
		if (value != itemImageIndex)
		{
		    itemImageIndex = value;
		    RaiseItemTextChanged();
		}
	    }
	}

	public int Status1ImageIndex
	{
	    get { return status1ImageIndex; }
	    set
	    {
		if (value != status1ImageIndex)
		{
		    status1ImageIndex = value;
		    RaiseItemTextChanged();
		}
	    }
	}

	public int Status2ImageIndex
	{
	    get { return status2ImageIndex; }
	    set
	    {
		if (value != status2ImageIndex)
		{
		    status2ImageIndex = value;
		    RaiseItemTextChanged();
		}
	    }
	}

	public string DateAndTime
	{
	    get { return dateAndTime; }
	    // A null assignment is stored as an empty string; the row constructor copies its value
	    // without this substitution.
	    set { dateAndTime = value ?? string.Empty; RaiseItemTextChanged(); }
	}

	// Event helpers
	private void RaiseItemTextChanged()
	{
	    EventHandler<XListItemEventArgs> handler = ItemTextChanged;
	    if (handler != null)
	    {
		// -1 marks the position as unknown, since the item does not hold its own index.
		handler(this, new XListItemEventArgs(-1, this));
	    }
	}

	private void RaiseItemCheckedChanged()
	{
	    EventHandler<XListItemEventArgs> handler = ItemCheckedChanged;
	    if (handler != null)
	    {
		handler(this, new XListItemEventArgs(-1, this));
	    }
	}
    }
}
