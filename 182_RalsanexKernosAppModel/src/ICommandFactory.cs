namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Creates the commands of an application (<see cref="Context.CommandFactory"/>).
    /// </summary>
    public interface ICommandFactory
    {
    }
}
