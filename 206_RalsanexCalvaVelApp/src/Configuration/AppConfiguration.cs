namespace Ralsanex.CalvaVel.App.Configuration
{
    /// <summary>
    /// The "Settings" section of appsettings.json: service endpoints (format strings), measurement types and timeouts.
    /// </summary>
    public class AppConfiguration
    {
        public bool AnalyticsEnabled { get; set; }
        public string ApiCatalogTokenKey { get; set; }
        public string ApiCatalogUri { get; set; }
        public string AuthCallback { get; set; }
        public string ClientId { get; set; }
        public int DefaultTestTimeoutSeconds { get; set; }
        public bool DiagnosticsEnabled { get; set; }
        public List<int> GenerateToneDurationOptions { get; set; }
        public List<int> GenerateToneFrequencyOptions { get; set; }
        public string GetAllOpticalRoutes { get; set; }
        public string GetRemoteTestUnitEndPoint { get; set; }
        public string GetRemoteTestUnitRegistrationEndPoint { get; set; }
        public int HrdTestTimeoutSeconds { get; set; }
        public int LocationTimeoutSeconds { get; set; }
        public string MeasurementTypeAdHocRD { get; set; }
        public string MeasurementTypeAnchorRd { get; set; }
        public string MeasurementTypeFeederCalibration { get; set; }
        public string MeasurementTypeGenerateTone { get; set; }
        public string MeasurementTypeRLNulling { get; set; }
        public string MeasurementTypeRemoteCableiOLM { get; set; }
        public string MeasurementTypeRtuConnection { get; set; }
        public string MeasurementTypeStandardiOLM { get; set; }
        public string MeasurementTypeTestHRDNow { get; set; }
        public string NumberOfCharsAllowedForDisplayLargeContent { get; set; }
        public int NumberOfCharsForRouteSearch { get; set; }
        public string OpticalDevicesAllPortsEndpoint { get; set; }
        public string OpticalDevicesEndpoint { get; set; }
        public string OpticalDevicesPortsEndpoint { get; set; }
        public string OpticalDevicesSearchEndPoint { get; set; }
        public string OpticalRoutesEndPoint { get; set; }
        public string OpticalRoutesIsAttachedSearchEndPoint { get; set; }
        public string OpticalRoutesRemoteIOLMTestEndpoint { get; set; }
        public string OpticalRoutesSearchEndPoint { get; set; }
        public string OpticalRoutesTestEndpoint { get; set; }
        public int RefreshPeakTimeoutSeconds { get; set; }
        public int RemoteIolmTestTimeoutSeconds { get; set; }
        public string SiteEndPoint { get; set; }
        public string TestConfigEndPoint { get; set; }
        public string TestHRDSSummaryEndPoint { get; set; }
        public int TestInitialDelaySeconds { get; set; }
        public string TestTopic { get; set; }
        public string WebsocketEndpoint { get; set; }
    }
}
