/*
 * Carries a fetched result as raw JSON, or the exception that prevented fetching it.
 */
using System;

namespace Ralsanex.CalvaVel.App.Models
{
    public class FmsTestResult
    {
        public string Json { get; set; } = string.Empty;
        public Exception Error { get; set; }
        public bool IsEmpty()
        {
            // A failure is never empty, even when no JSON came back.
            return (Error == null && string.IsNullOrEmpty(Json));
        }
    }
}
