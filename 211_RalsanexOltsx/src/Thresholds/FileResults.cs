/*
 * Keeps the MeasureResults of a file by key and summarizes them: counts of passing, failing and
 * diagnosed measurements, and one combined list of pass/fail details gathered from every fiber.
 * The combined list is built on first read and discarded whenever results are added, updated,
 * removed or cleared, so it matches the current set. The class also acts as the name lookup for
 * those combined details. It hands out small integer keys for names and counts references, so a
 * key is freed when its last holder releases it.
 */
namespace Ralsanex.Oltsx.Thresholds
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  public class FileResults : GlobalResults<MeasureResults>, INameLookup
  {
    private PassFailInfoCollection globalPassFailInfos;
    private readonly Dictionary<int, NameEntry> lookupNames;

    public FileResults()
    {
      lookupNames = new Dictionary<int, NameEntry>();
    }

    public int PassCount
    {
      get
      {
        return resultsByKey.Values.Count(
          r => r.PassFail == PassFail.Pass);
      }
    }
    public int FailCount
    {
      get
      {
        return resultsByKey.Values.Count(
          r => r.PassFail == PassFail.Fail);
      }
    }
    /// <summary>
    /// Measurements whose state is neither Pass nor Fail are left out of this count.
    /// </summary>
    public int PassAndFailCount
    {
      get
      {
        return resultsByKey.Values.Count(
          r => r.PassFail == PassFail.Pass || r.PassFail == PassFail.Fail);
      }
    }
    public int DiagCount
    {
      get
      {
        return resultsByKey.Values.Count(
          r => r.HasDiagnostics);
      }
    }
    public PassFailInfoCollection GlobalPassFailInfos
    {
      get
      {
        if(globalPassFailInfos == null)
        {
          globalPassFailInfos = new PassFailInfoCollection();
          foreach(MeasureResults mr in resultsByKey.Values)
          {
            // Fibers whose result is ValueMissing add no details. Each detail is copied, and only
            // the copies get this object set as their NameLookup.
            if(mr.Fiber1Results != null)
              if(mr.Fiber1Results.PassFail != PassFail.ValueMissing)
              foreach(PassFailInfo pfi in mr.Fiber1Results.PassFailInfos)
                globalPassFailInfos.Add(new PassFailInfo(pfi));

            if(mr.Fiber2Results != null)
              if(mr.Fiber2Results.PassFail != PassFail.ValueMissing)
              foreach(PassFailInfo pfi in mr.Fiber2Results.PassFailInfos)
                globalPassFailInfos.Add(new PassFailInfo(pfi));
          }

          foreach(PassFailInfo pfi in globalPassFailInfos)
            pfi.NameLookup = this;
        }

        return globalPassFailInfos;
      }
    }

    /// <summary>
    /// Clearing drops every name entry at once instead of releasing each key.
    /// </summary>
    protected override void OnResultsCleared()
    {
      base.OnResultsCleared();
      this.globalPassFailInfos = null;
      this.lookupNames.Clear();
    }
    /// <summary>
    /// Releases the keys held by the combined details and by the removed measurement's fiber
    /// details. If the key is not found, only the combined details are released.
    /// </summary>
    protected override void OnResultsRemoving(string key)
    {
      base.OnResultsRemoving(key);

      ReleaseNameLookupEntries(this.globalPassFailInfos);
      this.globalPassFailInfos = null;

      MeasureResults mr = this.FindByKey(key);
      if(mr != null)
      {
        if(mr.Fiber1Results != null)
          ReleaseNameLookupEntries(mr.Fiber1Results.PassFailInfos);
        if(mr.Fiber2Results != null)
          ReleaseNameLookupEntries(mr.Fiber2Results.PassFailInfos);
      }
    }
    protected override void OnResultsAddedOrUpdated(string key)
    {
      base.OnResultsAddedOrUpdated(key);

      ReleaseNameLookupEntries(this.globalPassFailInfos);
      this.globalPassFailInfos = null;
    }

    #region INameLookup Members

    /// <summary>
    /// Returns the key of an existing entry with the same name and adds one reference to it.
    /// Otherwise it stores the name under the smallest free key with a count of one. The search
    /// runs linearly over all entries.
    /// </summary>
    int INameLookup.GetLookupKey(string name)
    {
      foreach(KeyValuePair<int, NameEntry> kvp in this.lookupNames)
        if(kvp.Value.Name == name)
      {
        kvp.Value.RefCount ++;
        return kvp.Key;
      }

      int key = GetFreeLookupKey();
      this.lookupNames.Add(key, new NameEntry() { Name = name });
      return key;
    }

    string INameLookup.GetLookupName(int lookupKey)
    {
      NameEntry entry;
      if(this.lookupNames.TryGetValue(lookupKey, out entry))
        return entry.Name;

      // An unknown key gives an empty string and does not throw.
      return string.Empty;
    }
    /// <summary>
    /// Unknown keys are ignored; once the count drops to zero or below, the key is freed for reuse.
    /// </summary>
    void INameLookup.ReleaseLookupKey(int lookupKey)
    {
      NameEntry entry;
      if(this.lookupNames.TryGetValue(lookupKey, out entry))
      {
        entry.RefCount --;
        if(entry.RefCount <= 0)
          this.lookupNames.Remove(lookupKey);
      }
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Counts upward from 1; with keys 1, 2 and 4 in use it returns 3.
    /// </summary>
    private int GetFreeLookupKey()
    {
      int result = 1;
      while(this.lookupNames.ContainsKey(result))
        result ++;

      return result;
    }
    /// <summary>
    /// A null collection does nothing, and details without a lookup are skipped.
    /// </summary>
    private static void ReleaseNameLookupEntries(PassFailInfoCollection passFailInfos)
    {
      if(passFailInfos != null)
        foreach(PassFailInfo pfi in passFailInfos)
        if(pfi.NameLookup != null)
          pfi.NameLookup.ReleaseLookupKey(pfi.NameLookupKey);
    }
    #endregion

    /// <summary>
    /// A name and the number of holders that refer to it; a new entry starts at one.
    /// </summary>
    private class NameEntry
    {
      public string Name;
      public int RefCount = 1;
    }
  }
}
