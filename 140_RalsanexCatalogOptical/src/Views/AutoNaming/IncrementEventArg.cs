/*
 * Event arguments for increment settings: the auto-increment flag, with step, start, stop and
 * format kept as text, and a ClearOthers flag.
 */
using System;

namespace Ralsanex.Catalog.Optical.Views.AutoNaming
{
    public class IncrementEventArg : EventArgs
    {
        public string Name { get; set; }
        public bool AutoIncrement { get; set; }
        public string IncrementStep { get; set; }
        public string IncrementStart { get; set; }
        public string IncrementStop { get; set; }
        public string IncrementFormat { get; set; }
        public bool ClearOthers { get; set; }
    }
}
