/*
 * Typed factory for the Castle DynamicProxy interceptor classes. Each of its six methods builds
 * one interceptor type from a model operation engine.
 */
using Castle.DynamicProxy;



using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;





namespace Ralsanex.Protocol.Application.Core

{
    public interface IInterceptorFactory

        : ITypedFactory

    {

        /// <summary>
        /// Every create method takes the same engine parameter, so each interceptor works with
        /// whichever engine the caller passes.
        /// </summary>
        TestPortalInterceptor CreateTestPortalInterceptor(IModelOperationEngine modelOperationEngine);



        TestTemplateInterceptor CreateTestTemplateInterceptor(IModelOperationEngine modelOperationEngine);



        BrowserInterceptor CreateBrowserInterceptor(IModelOperationEngine modelOperationEngine);



        CollectionInterceptor CreateCollectionInterceptor(IModelOperationEngine modelOperationEngine);



        ModelOperationInterceptor CreateModelOperationInterceptor(IModelOperationEngine modelOperationEngine);



        TestReadyNotifierInterceptor CreateTestReadyNotifierInterceptor(IModelOperationEngine modelOperationEngine);

    }

}
