// The exporter imports Ralsanex.Seda.CDSupport but uses no type from it; the namespace is declared
// here so that the import resolves.
namespace Ralsanex.Seda.CDSupport
{
}
