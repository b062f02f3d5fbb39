/*
 * Groups named items under group names. Each non-empty group is written into a target dictionary
 * as a sub-dictionary that maps every item's name to an indirect reference to that item.
 */
using xslfo.collections;
using System;
using System.Collections;

internal class EntryGroupBuilder {
    private GenericMap groups = new GenericMap();
    /// <summary>
    /// The list for a group is created and stored the first time the group is used. Items are
    /// appended in call order, duplicates included.
    /// </summary>
    public void AddEntry(string group, INamed item) {
        VisitableList items = (VisitableList)groups.getObject(group);
        if (items == null) {
            items = new VisitableList();
            groups.Add((Object)group, (Object)items);
        }

        items.Add((Object)item);
    }

    /// <summary>
    /// Returns silently when the target is null. Every item must also be a PdfIndirectObject, or
    /// the cast throws.
    /// </summary>
    public void WriteTo(NamedDictionary target) {
        if (target == null || groups == null) {
            return;
        }

        IDictionaryEnumerator enumerator = groups.GetEnumerator();
        while (enumerator.MoveNext()) {
            DictionaryEntry entry = (DictionaryEntry)enumerator.Current;
            string groupName = (string)entry.Key;
            VisitableList items = (VisitableList)entry.Value;
            if (items != null && items.Size() > 0) {
                PdfDictionary dictionary = new PdfDictionary();
                foreach (INamed item in items) {
                    dictionary.SetEntry(new PdfName(item.getName()), new PdfIndirectRef((PdfIndirectObject)item));
                }

                target.SetEntry(new PdfName(groupName), (PdfValue)dictionary);
            }
        }
    }
}
