namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Instance numbers of page model IDs for pages that look a scenario-wide page model up: the scenario publishers
    /// create and register those page models under instance 1 when the scenario starts.
    /// </summary>
    public static class PageModelCreationFlags
    {
        public const int CreateIfDontExist = 1;
    }
}
