/*
 * Keeps one shared set of column-name-to-flag dictionaries, one dictionary per category, behind a
 * single lazily created instance. Callers reach it through GetInstance and read or fill the
 * dictionaries directly. Each dictionary starts empty and the properties have no setters, so every
 * caller works on the same contents.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ElvoNix.Classes
{
    public class ColumnsState
    {
        /// <summary>
        /// Stays null until the first GetInstance call and afterwards holds the one object that
        /// call created.
        /// </summary>
        private static ColumnsState instance;

        internal Dictionary<string, bool> CDColumns { get; } = new Dictionary<string, bool>();
        internal Dictionary<string, bool> PmdColumns { get; } = new Dictionary<string, bool>();
        internal Dictionary<string, bool> FipColumns { get; } = new Dictionary<string, bool>();
        internal Dictionary<string, bool> OpmColumns { get; } = new Dictionary<string, bool>();
        internal Dictionary<string, bool> AllColumns { get; }  = new Dictionary<string, bool>();
        internal Dictionary<string, bool> MoreColumns { get; }  = new Dictionary<string, bool>();
        internal Dictionary<string, bool> OtdrColumns { get; }  = new Dictionary<string, bool>();
        internal Dictionary<string, bool> IolmColumns { get; }  = new Dictionary<string, bool>();
        internal Dictionary<string, bool> FastTestColumns { get; }  = new Dictionary<string, bool>();
        internal Dictionary<string, bool> IlColumns { get; }  = new Dictionary<string, bool>();
        internal Dictionary<string, bool> OrlColumns { get; }  = new Dictionary<string, bool>();

        /// <summary>
        /// Private, so GetInstance is the only way to get an instance.
        /// </summary>
        private ColumnsState()
        {
        }

        internal static ColumnsState GetInstance()
        {
            // Only the first call creates the object; every later call returns that same object.
            if (instance == null)
            {
                instance = new ColumnsState();
            }

            return instance;
        }
    }
}
