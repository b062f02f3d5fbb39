/*
 * Enumerates a fixed list of Section objects for Section.GetEnumerator.
 */
using System;
using System.Collections;
using xslfo.collections;

internal class SectionEnumerator : IEnumerator
{
	private VisitableList sections;

	private int position;

	public SectionEnumerator(VisitableList list)
	{
		sections = list;
		// Position -1 means before the first element; MoveNext must return true before
		// CurrentSection is valid.
		position = -1;
	}

    object IEnumerator.Current { get { return this.CurrentSection(); } }

	public Section CurrentSection()
	{
		return (Section)sections[position];
	}

	public bool MoveNext()
	{
		// Position advances before the check, so once it reaches Count, MoveNext keeps returning
		// false.
		position++;
		if (position >= sections.Count)
		{
			return false;
		}
		return true;
	}

	public void Reset()
	{
		position = -1;
	}
}
