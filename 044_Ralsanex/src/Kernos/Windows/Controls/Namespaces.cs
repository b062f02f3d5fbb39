// XNavigableForm imports Ralsanex.Kernos.Windows.Controls.Visual and XAlarmListViewSubItem imports
// Ralsanex.Kernos.Windows.Controls.Design; no type of theirs is used, the namespaces only have to exist.
namespace Ralsanex.Kernos.Windows.Controls.Visual
{
}

namespace Ralsanex.Kernos.Windows.Controls.Design
{
}
