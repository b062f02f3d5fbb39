namespace Ralsanex.CalvaVel.App.Models.Enums
{
    public enum HrdPersistenceType
    {
        AdHoc,
        Permanent,
        Persistence
    }
}
