/*
 * Describes a baseline by its version number, SPON name and a GUID that callers can read but not
 * set.
 */
namespace UpdateManager.Definitions
{
    public interface IBaseLineInformation
    {
        int BaseLineVersion { get; set; }
        string BaseLineSPON { get; set; }
        string BaseLineGUID { get; }
    }
}
