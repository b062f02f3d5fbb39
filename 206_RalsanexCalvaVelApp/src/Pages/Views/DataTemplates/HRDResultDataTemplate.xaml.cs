/*
 * A MAUI view that shows one HRD measurement result: a name, wavelength, loss with its unit, loss
 * budget, distance, splitter value, measurement state and a conflict flag. Each value is a one-way
 * bindable property, so values flow from a binding source into the view and are never written
 * back. Every CLR property reads and writes through the BindableObject value store, so bindings
 * and code see the same value. A localized conflict alert opens on the application's main page in
 * two ways: when ShowInConflictStatusMessage changes to true, and when OnConflict_Clicked runs.
 */
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Resources;

namespace Ralsanex.CalvaVel.App.Pages.Views.DataTemplates;

public partial class HRDResultDataTemplate
{
    /// <summary>
    /// Defaults to true, so the name stays visible unless a binding sets it to false.
    /// </summary>
    public static readonly BindableProperty IsNameVisibleProperty = BindableProperty.Create( nameof(IsNameVisible),
                                                                                             typeof(bool),
                                                                                             typeof( HRDResultDataTemplate ),
                                                                                             defaultValue: true,
                                                                                             BindingMode.OneWay );

    /// <summary>
    /// The empty-string default means the getter's cast returns "" rather than null until a value
    /// is bound, unless null is set explicitly.
    /// </summary>
    public static readonly BindableProperty NameProperty = BindableProperty.Create( nameof(Name),
                                                                                    typeof(string),
                                                                                    typeof( HRDResultDataTemplate ),
                                                                                    string.Empty,
                                                                                    BindingMode.OneWay );

    /// <summary>
    /// The measurement values are typed as string, so they arrive already formatted; this class
    /// does no parsing, rounding or unit conversion.
    /// </summary>
    public static readonly BindableProperty WavelengthValueProperty = BindableProperty.Create( nameof(WavelengthValue),
                                                                                               typeof(string),
                                                                                               typeof( HRDResultDataTemplate ),
                                                                                               defaultValue: string.Empty,
                                                                                               BindingMode.OneWay );

    public static readonly BindableProperty LossValueProperty = BindableProperty.Create( nameof(LossValue),
                                                                                        typeof(string),
                                                                                        typeof( HRDResultDataTemplate ),
                                                                                        defaultValue: string.Empty,
                                                                                        BindingMode.OneWay );

    /// <summary>
    /// The unit is kept apart from LossValue so the number and its unit text can be bound from
    /// different sources.
    /// </summary>
    public static readonly BindableProperty LossUnitProperty = BindableProperty.Create( nameof(LossUnit),
                                                                                        typeof(string),
                                                                                        typeof( HRDResultDataTemplate ),
                                                                                        defaultValue: string.Empty,
                                                                                        BindingMode.OneWay );

    public static readonly BindableProperty LossBudgetValueProperty = BindableProperty.Create( nameof(LossBudgetValue),
                                                                                               typeof(string),
                                                                                               typeof( HRDResultDataTemplate ),
                                                                                               defaultValue: string.Empty,
                                                                                               BindingMode.OneWay );

    public static readonly BindableProperty DistanceValueProperty = BindableProperty.Create( nameof(DistanceValue),
                                                                                             typeof(string),
                                                                                             typeof( HRDResultDataTemplate ),
                                                                                             defaultValue: string.Empty,
                                                                                             BindingMode.OneWay );

    public static readonly BindableProperty FromSplitterValueProperty = BindableProperty.Create( nameof(FromSplitterValue),
                                                                                                 typeof(string),
                                                                                                 typeof(
                                                                                                     HRDResultDataTemplate ),
                                                                                                 defaultValue: string.Empty,
                                                                                                 BindingMode.OneWay );

    /// <summary>
    /// Until a binding supplies a status, State reads as MeasurementStatus.NotDone.
    /// </summary>
    public static readonly BindableProperty StateProperty = BindableProperty.Create( nameof(State),
                                                                                     typeof(MeasurementStatus),
                                                                                     typeof( HRDResultDataTemplate ),
                                                                                     defaultValue: MeasurementStatus.NotDone,
                                                                                     BindingMode.OneWay );
    /// <summary>
    /// This property has no change callback, so setting it never opens the alert; only
    /// ShowInConflictStatusMessage does that.
    /// </summary>
    public static readonly BindableProperty InConflictStatusProperty = BindableProperty.Create( nameof(InConflictStatus),
                                                                                     typeof(bool),
                                                                                     typeof( HRDResultDataTemplate ),
                                                                                     defaultValue: false,
                                                                                     BindingMode.OneWay);
    
    /// <summary>
    /// MAUI runs propertyChanged only when the stored value actually changes. From the default
    /// false, setting true opens the alert once; setting true again while it is already true does
    /// nothing, and it must pass through false before another alert can appear.
    /// </summary>
    public static readonly BindableProperty ShowInConflictStatusMessageProperty = BindableProperty.Create( nameof(ShowInConflictStatusMessage),
                                                                                     typeof(bool),
                                                                                     typeof( HRDResultDataTemplate ),
                                                                                     defaultValue: false,
                                                                                     BindingMode.OneWay,
                                                                                     propertyChanged: ShowInConflictStatusMessagePropertyChanged);
    
    /// <summary>
    /// These wrappers hold no fields of their own; GetValue returns object, so each getter casts to
    /// the property's declared type.
    /// </summary>
    public string Name
    {
        get => (string) GetValue( NameProperty );
        set => SetValue( NameProperty, value );
    }

    public bool IsNameVisible
    {
        get => (bool) GetValue( IsNameVisibleProperty );
        set => SetValue( IsNameVisibleProperty, value );
    }

    public string WavelengthValue
    {
        get => (string) GetValue( WavelengthValueProperty );
        set => SetValue( WavelengthValueProperty, value );
    }

    public string LossValue
    {
        get => (string) GetValue( LossValueProperty );
        set => SetValue( LossValueProperty, value );
    }

    public string LossUnit
    {
        get => (string) GetValue( LossUnitProperty );
        set => SetValue( LossUnitProperty, value );
    }

    public string LossBudgetValue
    {
        get => (string) GetValue( LossBudgetValueProperty );
        set => SetValue( LossBudgetValueProperty, value );
    }

    public string DistanceValue
    {
        get => (string) GetValue( DistanceValueProperty );
        set => SetValue( DistanceValueProperty, value );
    }

    public string FromSplitterValue
    {
        get => (string) GetValue( FromSplitterValueProperty );
        set => SetValue( FromSplitterValueProperty, value );
    }

    public MeasurementStatus State
    {
        // The unboxing cast succeeds because the property was created with
        // typeof(MeasurementStatus), so the store holds only that enum type.
        get => (MeasurementStatus) GetValue( StateProperty );
        set => SetValue( StateProperty, value );
    }
    public bool InConflictStatus
    {
        get => (bool) GetValue( InConflictStatusProperty );
        set => SetValue( InConflictStatusProperty, value );
    }
    public bool ShowInConflictStatusMessage
    {
        get => (bool) GetValue( ShowInConflictStatusMessageProperty );
        set => SetValue( ShowInConflictStatusMessageProperty, value );
    }

    /// <summary>
    /// InitializeComponent builds the XAML-defined layout, so elements declared there exist only
    /// after it returns.
    /// </summary>
    public HRDResultDataTemplate()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The callback is static because BindableProperty.Create takes a static delegate; the instance
    /// arrives as bindable but is unused, because the alert goes to the application's main page
    /// rather than to this view.
    /// </summary>
    private static void ShowInConflictStatusMessagePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // newValue is the boxed bool that was just stored, so the cast is valid. A change to false
        // falls through without any action.
        if ((bool)newValue)
        {
            // Passing default for accept and the OK label as cancel gives an alert with a single
            // OK button. The returned task is not awaited, so the callback returns before the user
            // dismisses the alert.
            Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert(Localization.STATUS_CONFLICT, Localization.MSG_HRD_CONFLICT, default, Localization.LABEL_OK);
        }
    }

    /// <summary>
    /// Shows the same alert as the property callback, whatever the current InConflictStatus value,
    /// so the message can be reopened on demand without toggling ShowInConflictStatusMessage.
    /// </summary>
    private void OnConflict_Clicked(object sender, System.EventArgs e)
    {
        // As in the callback, the alert task is not awaited, so the handler returns at once and a
        // second click can open another alert.
        Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert(Localization.STATUS_CONFLICT, Localization.MSG_HRD_CONFLICT, default, Localization.LABEL_OK);
    }
}
