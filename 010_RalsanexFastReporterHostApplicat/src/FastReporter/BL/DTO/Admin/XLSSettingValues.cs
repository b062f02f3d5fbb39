namespace FastReporter.BL.DTO.Admin
{
    /// <summary>
    /// The Excel settings values the main form names by the alias XLSSettingValuesDto; no member of it is read.
    /// </summary>
    public class XLSSettingValues
    {
    }
}
