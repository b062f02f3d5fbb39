namespace Ralsanex.CalvaVel.App.Models.Enums
{
    public enum StartTestButtonState
    {
        Normal,
        Started,
        Disabled
    }
}
