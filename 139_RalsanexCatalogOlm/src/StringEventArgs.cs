namespace Ralsanex.Catalog.Olm
{
using System;
 
    /// <summary>
    /// Provides parameterization of event arguments that let pass a single argument to an event handler.
    /// </summary>
    [CLSCompliant(true)]
    public class StringEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the StringEventArgs class.
        /// </summary>
        public StringEventArgs(string str)
        {
            Str = str;
        }

        public string Str { get; set; }
    }
}
