/*
 * View accessor that holds the module details form, which can be both read and written.
 */
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Application.FrameworkTypes;





namespace Ralsanex.Protocol.Application.Core

{
    public interface IModuleDetailsViewAccessor

        : IViewAccessor

    {

        IApplicationForm ModuleDetailsForm { get; set; }

    }

}
