/*
 * Declares the COM interop contracts used during detection. The first is a provider that returns a
 * list of objects for a given base type. The other three are dual COM interfaces bound by GUID.
 * IERBasicApp exposes read-only details of an application entry, including its product, executable
 * path, command-line parameters and icon path. IERComponentCollection is an indexed collection of
 * IERComponent names, which callers walk from 1 to Count. Property order and DispIds must match
 * the COM type library, because dual interfaces are also called through the vtable in declaration
 * order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Ralsanex.Kernos.Platform.Detection
{
    internal interface IDynamicObjectListProvider
    {
        List<Object> GetDynamicObjects(Type baseObjectType);
    }

    [ComImport]
    [Guid("05D8E0A0-A8EA-11D4-8560-00D0B7834D49")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IERBasicApp
    {
        [DispId(1)]
        IERInstalledProduct Product
        {
            get;
        }

        [DispId(2)]
        String Name
        {
            get;
        }

        [DispId(3)]
        String ExecutableFile
        {
            get;
        }
        
        [DispId(4)]
        String Parameters
        {
            get;
        }

        [DispId(5)]
        Boolean NewApp
        {
            get;
        }

        [DispId(6)]
        String Icon
        {
            get;
        }

        [DispId(7)]
        String Version
        {
            get;
        }

        [DispId(8)]
        String ProxyClassId
        {
            get;
        }

        [DispId(9)]
        int Identifier
        {
            get;
        }

        [DispId(10)]
        Boolean Visibility
        {
            get;
        }

        [DispId(11)]
        Boolean SingleInstance
        {
            get;
        }
    };

    [ComImport]
    [Guid("7472F86B-A995-11D4-8560-00D0B7834D49")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IERComponent
    {
        [DispId(1)]
        String Name
        {
            get;
        }
    };

    [ComImport]
    [Guid("7472F867-A995-11D4-8560-00D0B7834D49")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    internal interface IERComponentCollection
    {
        [DispId(1)]
        Int32 Count
        {
            get;
        }

        [DispId(0)]
        IERComponent
        Item(Int32 nItem);

        /// <summary>
        /// DispId -4 is the standard COM enumerator member, and the enumerator comes back as a raw
        /// IUnknown.
        /// </summary>
        [DispId(-4)]
        Object _NewEnum
        {
            [return: MarshalAs(UnmanagedType.IUnknown)]
            get;
        }
    };
}
