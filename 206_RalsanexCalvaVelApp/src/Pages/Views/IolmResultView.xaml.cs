/*
 * Shows a JSON result in an HTML page hosted in a web view. The constructor loads the page. Each
 * change to IolmBriefJson, whether through binding or the setter, re-sends that JSON and a fixed
 * settings object. It does this by running JavaScript that assigns both to the page element
 * 'olx-iolm'.
 */
using Ralsanex.CalvaVel.App.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Ralsanex.CalvaVel.App.Pages.Views;

public partial class IolmResultView : WebView
{
    public static readonly BindableProperty IolmBriefJsonProperty = BindableProperty.Create(
        nameof(IolmBriefJson),
        typeof(string),
        typeof(IolmResultView),
        string.Empty,
        BindingMode.TwoWay,
        propertyChanged: IolmBriefJsonPropertyChanged);

    public IolmResultView()
    {
        InitializeComponent();
        LoadWebViewSource();
    }

    public string IolmBriefJson
    {
        get => (string)GetValue(IolmBriefJsonProperty);
#nullable enable
        set
        {
            SetValue(IolmBriefJsonProperty, value);
            RefreshData();
        }
    }

    private string? GetViewerSettings()
    {
        var settings = new ViewerSettings
        {
            MetricUnit = "km"
        };

        var serializerSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        // Null-valued ViewerSettings properties are left out of the JSON, so only the values that
        // were set reach the page.
        return JsonConvert.SerializeObject(settings, Formatting.None, serializerSettings);
    }

    public void LoadWebViewSource()
    {
        var indexFilename = "index.html";

        if (DeviceInfo.Platform == DevicePlatform.iOS)
            indexFilename = "file://" + Path.Combine(Directory.GetCurrentDirectory(), indexFilename);

        Webview.Source = indexFilename;
    }

    private static void IolmBriefJsonPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var source = (IolmResultView)bindable;

        source.RefreshData();
    }

    private void RefreshData()
    {
        RefreshViewerContent("data", this.IolmBriefJson);
        RefreshViewerContent("settings", GetViewerSettings());
    }

    // Build a JS statement to update viewer
    // Example:
    // document.getElementById('olx-iolm').data={...};
    // fieldName = "data"
    // jsonString = {file: ...}
    private void RefreshViewerContent(string fieldName, string? jsonString)
    {
        // Null or empty JSON sends nothing, so the page keeps whatever it showed before.
        if (string.IsNullOrEmpty(jsonString)) return;

        try
        {
            // Literal backslash sequences are stripped before parsing. The text must be a JSON
            // object, or parsing throws and the catch below handles it.
            var param = JObject.Parse(jsonString.Replace("\\r\\n", string.Empty).Replace("\\t", " "));

            // Re-serializing on a single line makes the object a valid JavaScript literal on the
            // right-hand side of the assignment.
            var js = $@"document.getElementById('olx-iolm').{fieldName}={param.ToString(Formatting.None)};";
            Webview.Eval(js);
        }
        catch (Exception ex)
        {
            // Errors are only written to debug output, and the view stays as it was.
            System.Diagnostics.Debug.WriteLine($"IolmResultView: failed to update viewer field '{fieldName}': {ex}");
        }
    }
}
