/*
 * Supplies Wis label strings for alarms, errors, counters and trace labels. All properties are
 * read-only, and two methods map a given string to the one returned.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Wis.Presentation
{
    public interface IWisStringLoader : IStringLoader
    {
        string Sef { get;}
        string Lof { get;}
        string AisL { get; }
        string RdiL { get;}
        string AisP { get;}
        string Alarms { get; }
        string Seconds { get; }
        string RdiP { get;}
        string LcdP { get;}
        string LopP { get;}
        string PlmP { get;}
        string B1 { get; }
        string B2 { get; }
        string B3 { get; }
        string ReiL { get; }
        string ReiP { get; }
        string UneqP { get; }
        string ErdiP { get; }
        string Wis { get; }
        string Errors { get;  }
        string Count { get; }
        string PathSignalLabel { get; }
        string J0Trace { get; }
        string J1Trace { get; }
        string PlmUneqMonitoringStatus { get; }
        string WISTraceLabel { get; }

        /// <summary>
        /// Takes the path signal label value as a string, separate from the fixed PathSignalLabel
        /// heading property above.
        /// </summary>
        string GetPathSignalLabel(string pathSignalLabel);
        /// <summary>
        /// Maps a padding string to its returned string; this interface has no matching padding
        /// property.
        /// </summary>
        string GetPaddingItem(string padding);
    }
}
