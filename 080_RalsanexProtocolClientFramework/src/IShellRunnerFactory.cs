namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the API required to create the shell controller.
    /// </summary>
    public interface IShellRunnerFactory
    {
        /// <summary>
        /// Creates the shell controller.
        /// </summary>
        /// <returns>the new shell controller</returns>
        IClientUnitController CreateShellController ();
   }
}
