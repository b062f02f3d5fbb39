namespace Ralsanex.Oltsx.Thresholds
{
    /// <summary>
    /// Shares the names of pass/fail information between results: a name is stored once and referred to by a key
    /// (FileResults implements it, PassFailInfo reads its name through it).
    /// </summary>
    public interface INameLookup
    {
        int GetLookupKey(string name);

        string GetLookupName(int lookupKey);

        void ReleaseLookupKey(int lookupKey);
    }
}
