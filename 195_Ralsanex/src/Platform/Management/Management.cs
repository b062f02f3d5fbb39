// The namespace Ralsanex.Platform.Management, which SerializeLight.cs and SerializeLightBinder.cs
// import; they use none of its types, and none is declared in the tree.
namespace Ralsanex.Platform.Management {
}
