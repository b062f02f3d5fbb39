/*
 * Declares proxy creation built on Castle DynamicProxy. Each creator takes an InterceptorType
 * array naming the interceptors to select. Interface proxies also take a ProxyGenerationHookType
 * and extra interface types. A proxy's target can be fetched back, and a COM object can be wrapped
 * with one IInterceptor.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using System;
    using Castle.DynamicProxy;

    public enum ProxyGenerationHookType
    {
        CompleteCoverage, Selective
    };

    public enum InterceptorType
    {
        ApiLock, PrivateLock, Validator, NotifBundle, InstrumentModifier, InstrumentStateValidator, Monitor
    };

    public interface IProxyFactory
    {
        TObject CreateClassProxyWithMixin<TObject, TMixin>(TMixin realObject, InterceptorType[] selectedInterceptors, params object[] ctorArguments)
            where TObject : class;

        TObject CreateClassProxy<TObject, TAdditionalInterface>(InterceptorType[] selectedInterceptors, params object[] ctorArguments)
            where TObject : class;

        /// <summary>
        /// This overload constrains the target to a reference type and adds a proxy base type
        /// argument; the overload below has neither.
        /// </summary>
        TTargetInterface CreateInterfaceProxyWithTarget<TTargetInterface, TProxyBaseType>(TTargetInterface targetObject, InterceptorType[] selectedInterceptors,
            ProxyGenerationHookType hookType, params Type[] additionalInterfaces)
            where TTargetInterface : class;

        TTargetInterface CreateInterfaceProxyWithTarget<TTargetInterface>(TTargetInterface targetObject, InterceptorType[] selectedInterceptors,
            ProxyGenerationHookType hookType, params Type[] additionalInterfaces);

        object GetTargetObject(object proxy);
        object CreateComObjectInterceptors(Type comObjectType, object comObjectToWrap, IInterceptor interceptor);
    }
}
