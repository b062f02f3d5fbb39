namespace Ralsanex.Catalog.Cuif
{
    using System;

    /// <summary>
    /// The running instance of an application, to which a second instance forwards its command line.
    /// </summary>
    public interface IApplicationInstance
    {
        void FireCommandLineRequested(string[] args);

        IAsyncResult BeginInvoke(Delegate method, params object[] args);
    }
}
