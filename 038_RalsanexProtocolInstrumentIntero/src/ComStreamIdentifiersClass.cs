/*
 * Wraps a COM list of stream identifiers, implementing both IStreamIdentifierList and
 * ComStreamIdentifiers. Count, an int indexer and enumeration are all forwarded to the COM object.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    // Ralsanex.Protocol.Instrument.Interop.ComStreamIdentifiersClass
    [ClassInterface(((short)0))]
    [ComImport()]
    [Guid("C3E0CC31-3A5C-40C9-9B73-176C8E0E3762")]
    public class ComStreamIdentifiersClass : IStreamIdentifierList, ComStreamIdentifiers, IEnumerable {
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" +
            "")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId sits on the indexer rather than on its getter. With no IndexerName given, the C#
        /// default name Item still applies.
        /// </summary>
        [DispId(0)]
        public virtual extern int this[int Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(1)]
        public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
