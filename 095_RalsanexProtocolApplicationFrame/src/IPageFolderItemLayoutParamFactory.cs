/*
 * Factory contract with three parameterless methods, each returning an
 * IPageFolderItemLayoutParamSetter, and a getter-only IGenerateReportFormGetterLayoutParam;
 * whether calls build new setters is left to implementers.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Application.Core;

    public interface IPageFolderItemLayoutParamFactory
    {
        IPageFolderItemLayoutParamSetter GetSetupPageFolderItemLayoutParam();
        IPageFolderItemLayoutParamSetter GetResultPageFolderItemLayoutParam();
        IPageFolderItemLayoutParamSetter GetFunctionPageFolderItemLayoutParam();
        IGenerateReportFormGetterLayoutParam GenerateReportFormLayoutParam { get; }
    }
}
