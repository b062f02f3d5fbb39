/*
 * Test result whose payload is kept as a raw JSON string that defaults to empty.
 */
namespace Ralsanex.CalvaVel.App.Models
{
    public class IolmTestResult : BaseTestResult
    {
        public string Json { get; set; } = string.Empty;
    }
}
