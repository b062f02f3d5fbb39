namespace Ralsanex.CalvaVel.App.Models.Enums
{
    public enum FaultStatus
    {
        None,
        Fault
    }
}
