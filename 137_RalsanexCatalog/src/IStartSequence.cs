using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Interface to start sequence.
    /// </summary>
    public interface IStartSequence
    {
        /// <summary>
        /// Fire number 1 beginning event of EntryPoint.
        /// </summary>
        /// <returns>true if application should start or false if an application instance is already running.</returns>
        bool FireApplicationStarting();

        /// <summary>
        /// Fire number 2 beginning event of EntryPoint.
        /// </summary>
        void FireApplicationStarted();

        /// <summary>
        /// Fire number 4 beginning event of EntryPoint.
        /// </summary>
        /// <param name="arguments">arguments from the command line.</param>
        void FireCommandLineRequested(String[] arguments);
    }
}
