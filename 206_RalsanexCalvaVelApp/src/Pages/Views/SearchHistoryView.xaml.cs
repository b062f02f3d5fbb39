// Ignore Spelling: Ralsanex

using System.Windows.Input;
using Ralsanex.CalvaVel.App.Models;

namespace Ralsanex.CalvaVel.App.Pages.Views;

public partial class SearchHistoryView : ContentView
{
    public static readonly BindableProperty SearchHistoryItemsProperty = BindableProperty.Create(
        nameof(SearchHistoryItems),
        typeof(SearchHistoryItem[]),
        typeof(SearchHistoryView),
        Array.Empty<SearchHistoryItem>(),
        BindingMode.TwoWay);

    /// <summary>
    /// Defaults to a command that does nothing, so a tap is harmless when no command is bound; this
    /// one instance is created with the static field and shared by every view.
    /// </summary>
    public static readonly BindableProperty SearchHistoryItemTappedCommandProperty = BindableProperty.Create(
        nameof(SearchHistoryItemTappedCommand),
        typeof(ICommand),
        typeof(SearchHistoryView),
        new Command(_ => { }),
        BindingMode.TwoWay);

    /// <summary>
    /// Starts false; two-way mode lets a change made inside the view flow back to a bound source as
    /// well as the reverse.
    /// </summary>
    public static readonly BindableProperty RefreshingProperty = BindableProperty.Create(
        nameof(Refreshing),
        typeof(bool),
        typeof(SearchHistoryView),
        false,
        BindingMode.TwoWay);

    /// <summary>
    /// InitializeComponent loads the paired XAML and must run before any element declared there is
    /// used.
    /// </summary>
    public SearchHistoryView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Goes through GetValue/SetValue so bindings and change notifications see every read and
    /// write; the cast relies on the registered array type.
    /// </summary>
    public SearchHistoryItem[] SearchHistoryItems
    {
        get => (SearchHistoryItem[])GetValue(SearchHistoryItemsProperty);
        set => SetValue(SearchHistoryItemsProperty, value);
    }

    public ICommand SearchHistoryItemTappedCommand
    {
        get => (ICommand)GetValue(SearchHistoryItemTappedCommandProperty);
        set => SetValue(SearchHistoryItemTappedCommandProperty, value);
    }
    
    public bool Refreshing
    {
        get => (bool)GetValue(RefreshingProperty);
        set => SetValue(RefreshingProperty, value);
    }
}
