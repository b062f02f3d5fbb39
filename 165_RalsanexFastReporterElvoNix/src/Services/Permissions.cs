namespace Ralsanex.FastReporter.ElvoNix
{
    /// <summary>
    /// What the signed-in user may do with a file of the EC server's list.
    /// </summary>
    public enum Permissions
    {
        allowedcheckout,
        allowedcheckin,
        alloweddiscardcheckout
    }
}
