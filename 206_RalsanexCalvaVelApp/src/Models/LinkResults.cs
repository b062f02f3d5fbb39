/*
 * Link-level result: completion status, length and a list of per-wavelength loss and ORL values.
 * Verdicts and display strings are stored as text that other code sets.
 */
using System.Collections.Generic;

namespace Ralsanex.CalvaVel.App.Models
{
    public class LinkResults
    {
        public string CompletionStatus { get; set; }
        public double Length { get; set; }
        /// <summary>
        /// Not initialized, so it stays null until assigned.
        /// </summary>
        public List<LinkResult> Results { get; set; }
    }

    public class LinkResult
    {
        public double Loss { get; set; }
        public string LossVerdict { get; set; }
        public double Orl { get; set; }
        public string OrlVerdict { get; set; }
        /// <summary>
        /// Wavelength as an integer, with its display text kept in FormattedWavelength.
        /// </summary>
        public int Wavelength { get; set; }
        public string FormattedLoss { get; set; }
        public string FormattedOrl { get; set; }
        public string FormattedWavelength { get; set; }

    }
}
