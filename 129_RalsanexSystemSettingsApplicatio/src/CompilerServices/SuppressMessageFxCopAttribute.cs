using System;
using System.Diagnostics;

namespace Ralsanex.Kernos.CompilerServices
{
    /// <summary>
    /// Suppresses a code analysis rule for the marked code, with the reason given by Justification
    /// (built from the Block texts). Kept only in code analysis builds.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    [Conditional("CODE_ANALYSIS")]
    public sealed class SuppressMessageFxCopAttribute : Attribute
    {
        public SuppressMessageFxCopAttribute(string category, string checkId)
        {
            Category = category;
            CheckId = checkId;
        }

        public string Category { get; private set; }

        public string CheckId { get; private set; }

        public string MessageId { get; set; }

        public string Justification { get; set; }
    }
}
