namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// Organization numbers under which the RFC 2544 publisher registers its page models: the setup page models and
    /// the expert mode result page models are all registered under 1.
    /// </summary>
    public enum RfcMainViewID
    {
        MAIN_SETUP_PAGE = 1,
        MAIN_RESULT_PAGE = 1
    }
}
