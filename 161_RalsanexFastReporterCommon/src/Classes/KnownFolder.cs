namespace Ralsanex.FastReporter.Common.Classes
{
    //Type with a fixed number of possible values. Contacts, Downloads, Favorites, Links, SavedGames, SavedSearches
    public enum KnownFolder
    {
        Contacts,
        Downloads,
        Favorites,
        Links,
        SavedGames,
        SavedSearches
    }
}
