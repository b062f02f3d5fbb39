namespace Ralsanex.Protocol.TestCaseHandler.DataExtractor
{
    /// <summary>
    /// Instance numbers of the EtherSAM profile page models: the publisher registers port 1's (local to remote)
    /// under 1 and port 2's (remote to local) under 2.
    /// </summary>
    public enum EProfilePage
    {
        LocalToRemote = 1,
        RemoteToLocal = 2
    }
}
