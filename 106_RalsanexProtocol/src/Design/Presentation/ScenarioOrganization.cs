namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Organization numbers of the page model IDs: the scenario model publishers register the scenario-wide page
    /// models (RSC, expert mode...) under organization 1.
    /// </summary>
    public enum ScenarioOrganization
    {
        Org1 = 1
    }
}
