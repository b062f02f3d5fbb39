// OpticalData.cs imports Ralsanex.Platform.Definitions but uses none of its types (the part that
// declares them, 223, is a separate assembly this one does not need).
namespace Ralsanex.Platform.Definitions {
}
