// Namespaces that files of this part import and that no part of the tree declares: nothing is used from them (the
// report sections and report model providers import them beside the namespaces that hold their types). Declared
// here, empty, so that the imports resolve.
namespace Ralsanex.Protocol.Application.Core.AssemblyResources
{
}

namespace Ralsanex.Protocol.Application.Report.Framework
{
}

namespace Ralsanex.Protocol.Application.ModelViewPresenter.UnitBasedErrors
{
}
