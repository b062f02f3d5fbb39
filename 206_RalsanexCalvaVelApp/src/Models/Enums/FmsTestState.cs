namespace Ralsanex.CalvaVel.App.Models.Enums
{
    public enum FmsTestState
    {
        Waiting,
        TestSuccess,
        TestError,
        Error
    }
}
