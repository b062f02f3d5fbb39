using System.ComponentModel;

namespace Ralsanex.Common.Mobile.Selection
{
    /// <summary>
    /// An item of a list that SelectionManager follows; it raises PropertyChanged for IsSelected.
    /// </summary>
    public interface ISelectableItem : INotifyPropertyChanged
    {
        bool IsSelected { get; set; }
    }
}
