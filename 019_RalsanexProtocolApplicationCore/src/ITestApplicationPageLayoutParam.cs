/*
 * Layout parameter that lists the test application page categories it supports as category
 * descriptors.
 */
using System.Collections.Generic;




using Ralsanex.Protocol.Application.ModelViewPresenter;





namespace Ralsanex.Protocol.Application.Core

{
    public interface ITestApplicationPageLayoutParam

        : ILayoutParameterProvider

    {

        List<TestApplicationCategoryDescriptor> GetSupportedTestApplicationPageCategory();
    }

}
