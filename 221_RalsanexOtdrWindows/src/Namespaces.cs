// Namespaces the code imports without using a type from them (SeriesUtilities); declared so that they exist.
namespace Ralsanex.Windows.Forms.Generic { }
