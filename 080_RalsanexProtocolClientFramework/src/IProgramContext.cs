using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
    /// <summary>
    /// Defines the context in which the program runs.
    /// </summary>
    /// <typeparam name="TAppInfo">The type of the application information that the user defined</typeparam>
    public interface IProgramContext<TAppInfo> where TAppInfo : IApplicationInfo
    {
        /// <summary>
        /// Gets the application information.
        /// </summary>
        TAppInfo ApplicationInfo { get; }
    }
}
