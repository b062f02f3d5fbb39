namespace Ralsanex.Catalog
{
    /// <summary>
    /// Creates the application's accelerators and keeps them by id.
    /// </summary>
    public interface IAcceleratorsService
    {
        IAccelerator CreateAccelerator(string id, string descr, bool runAsync, bool mainWindowOnly);
        void AddAccelerator(IAccelerator accelerator);
        void RemoveAccelerator(string id);
        IAccelerator GetAccelerator(string id);
    }
}
