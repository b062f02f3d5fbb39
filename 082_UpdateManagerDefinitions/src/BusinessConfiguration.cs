// The namespace UpdateProducts.cs opens with a using directive; none of its types is used, so it holds none.
namespace UpdateManager.Business.Configuration
{
}
