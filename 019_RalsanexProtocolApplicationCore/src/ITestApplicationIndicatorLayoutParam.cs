/*
 * Layout parameter that supplies the name and icon shown by a test application indicator.
 */
using System.Drawing;
using Ralsanex.Protocol.Application.ModelViewPresenter;

namespace Ralsanex.Protocol.Application.Core
{
    public interface ITestApplicationIndicatorLayoutParam
        : ILayoutParameterProvider
    {
        string ApplicationName { get; }

        Image ApplicationIcon { get; }

    }
}
