/*
 * Holds an application info object of the generic type, set once in the constructor and read
 * through IProgramContext. The private setter keeps it from being replaced, and a null value is
 * not rejected.
 */
namespace Ralsanex.Protocol.Client.Framework
{
    using Types;

    public class ProgramContext<TAppInfo> : IProgramContext<TAppInfo>
                                            where TAppInfo : IApplicationInfo
    {
        #region Construction
            public ProgramContext(TAppInfo appInfo)
            {
                ApplicationInfo = appInfo;
            }
        #endregion

        #region Implementation of IProgramContext<TAppInfo>
            public TAppInfo ApplicationInfo { get; private set; }
        #endregion
    }
}
