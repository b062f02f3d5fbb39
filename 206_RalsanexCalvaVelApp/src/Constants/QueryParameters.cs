namespace Ralsanex.CalvaVel.App.Constants
{
    /// <summary>
    /// Query string keys of the Shell routes.
    /// </summary>
    public static class QueryParameters
    {
        public const string ROUTENAME = "routename";
        public const string ROUTEID = "routeid";
        public const string TESTSETUPID = "testsetupid";
        public const string RTUID = "rtuid";
    }
}
