// Namespaces that using directives of this part name (ConverterToHtml, SignificativeNumber, SetupPreference.Designer)
// and that hold no type in the tree: declared here so that those directives resolve.
namespace Ralsanex.Otdr.TD
{
}

namespace Ralsanex.Otdr.Seda.AppModel.Instrument
{
}

namespace Ralsanex.Kernos.View
{
}
