/*
 * A numbered node in a section tree, with a dotted path such as "2.1.3", a heading, a title, a
 * depth and a hidden flag. Children are kept in a SortedList whose key is the last component of
 * their path, parsed as an integer, so enumeration and GetChildList return them in numeric order
 * whatever the order they were added in.
 */
using System;
using System.Collections;
using System.Text;
using xslfo.collections;

internal class Section : IEnumerable
{
	private string title;

	private int number;

	private string path;

	private string heading;

	private int depth;

	private bool hidden;

	private SortedList children = new SortedList();

	public string Describe()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append("Section ").Append(path).Append(", \"").Append(heading)
			.Append("\"");
		return stringBuilder.ToString();
	}

	public void SetTitle(string a)
	{
		title = a;
	}

	public string GetTitle()
	{
		return title;
	}

	public void SetDepth(int a)
	{
		depth = a;
	}

	public int GetNumber()
	{
		return number;
	}

	public string GetHeading()
	{
		return heading;
	}

	public void Initialize(int a, string b, string c)
	{
		number = a;
		path = b;
		heading = c;
	}

	public void SetHidden(bool a)
	{
		hidden = a;
	}

	public string GetPath()
	{
		return path;
	}

	/// <summary>
	/// Cuts the path at its last dot: "2.1.3" gives "2.1". A path with no dot, or with its only dot
	/// at position 0, is returned unchanged.
	/// </summary>
	public string GetParentPath()
	{
		StringBuilder stringBuilder = new StringBuilder(path);
		int lastDot = path.LastIndexOf(".");
		if (lastDot > 0)
		{
			int length = Math.Max(0, lastDot);
			stringBuilder.Length = length;
		}
		return stringBuilder.ToString();
	}

	public void AddChild(Section a)
	{
		string text = a.GetPath();
		int prefixLength = 0;
		if (path != null)
		{
			prefixLength = path.Length;
		}
		// The child path loses this section's path and the separator after it: with parent "2.1",
		// child "2.1.3" leaves "3", which becomes key 3. With a null or empty parent path, the
		// whole child path is parsed, so "4" gives key 4.
		if (text != null && text.Length + 1 > prefixLength)
		{
			if (prefixLength > 0)
			{
				text = text.Substring(prefixLength + 1);
			}
			try
			{
				// A remainder that is not a base-10 integer, or a key already in the SortedList,
				// throws here; the exception is swallowed and the child is not added.
				int index = Convert.ToInt32(text, 10);
				children.Add(index, a);
			}
			catch (Exception)
			{
			}
		}
	}

	public IEnumerator GetEnumerator()
	{
		// The enumerator gets a snapshot of the children in key order, so later AddChild calls do
		// not affect an enumeration already running.
		VisitableList list = new VisitableList();
		DictionaryEntry dictionaryEntry;
		foreach (DictionaryEntry item in children)
		{
			dictionaryEntry = (DictionaryEntry)item;
			list.Add(dictionaryEntry.Value);
		}
		return new SectionEnumerator(list);
	}

	public VisitableList GetChildList()
	{
		VisitableList list = new VisitableList();
		DictionaryEntry dictionaryEntry;
		foreach (DictionaryEntry item in children)
		{
			dictionaryEntry = (DictionaryEntry)item;
			list.Add(dictionaryEntry.Value);
		}
		return list;
	}

	public int GetDepth()
	{
		return depth;
	}
}
