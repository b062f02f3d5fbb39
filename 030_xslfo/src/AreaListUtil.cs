/*
 * Static helpers that copy every element of one visitable list, or every entry of one map, into
 * another.
 */
using System.Collections;
using xslfo.collections;

internal class AreaListUtil {
  private AreaListUtil() {
  }

  public static void addAll(VisitableList target, VisitableList source) {
    IEnumerator items = source.GetEnumerator();
    while(items.MoveNext()) {
      target.Add(items.Current);
    }
  }

  /// <summary>
  /// Keys already present in target are overwritten with the source value.
  /// </summary>
  public static void putAll(GenericMap target, GenericMap source) {
    DictionaryEntry entry;
    IDictionaryEnumerator entries = source.GetEnumerator();
    while(entries.MoveNext()) {
      entry = (DictionaryEntry) entries.Current;
      target[entry.Key] = entry.Value;
    }
  }
}
