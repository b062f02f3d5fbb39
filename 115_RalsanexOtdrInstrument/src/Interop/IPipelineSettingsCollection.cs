/*
 * Declares a dual COM collection of IPipelineSettings with indexed read, enumeration, Add,
 * RemoveAt and Clear.
 */
namespace Ralsanex.Otdr.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("07EDDF48-5EF9-40CA-9916-0B08E2536936")]
    internal interface IPipelineSettingsCollection
    {
        
        IPipelineSettings this[int index]
        {
            get;
        }
        
        /// <summary>
        /// Interface members are public, so a C# foreach over this interface binds to this method
        /// by pattern even though it does not extend IEnumerable. Current is typed as object, so
        /// each item needs a cast to IPipelineSettings.
        /// </summary>
        IEnumerator GetEnumerator();
        
        [DispId(1)]
        int Count { get; }
        
        [DispId(2)]
        void Add(IPipelineSettings item);
        
        [DispId(3)]
        void RemoveAt(int index);
        
        [DispId(4)]
        void Clear();
    }
}
