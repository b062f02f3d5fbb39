/*
 * Declares managed interop types for a COM library. Sink helper classes receive events through
 * interfaces from another namespace and forward each event to a delegate field. Imported COM
 * classes have methods the runtime carries out by calling into the COM object, and the enums
 * mirror the library's constants. Each sink helper starts with every delegate null and its cookie
 * at zero, so delegates must be assigned before any event reaches a handler. An event that arrives
 * with no delegate set is dropped, and its ref arguments return unchanged.
 */
namespace Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop {

  using System;
  using System.Collections;
  using System.Runtime.CompilerServices;
  using System.Runtime.InteropServices;
  using Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop;

  [ClassInterface(ClassInterfaceType.None)]
  public sealed class __cSubclass_SinkHelper : __cSubclass {
    /// <summary>
    /// Invoked by Before when set. The ref parameters let the handler write values back to whoever
    /// raised Before.
    /// </summary>
    public __cSubclass_BeforeEventHandler m_BeforeDelegate;
    public __cSubclass_AfterEventHandler m_AfterDelegate;
    /// <summary>
    /// Set to zero at construction and not read or written again within these classes.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// Passes all six arguments on in the same order; if no handler is assigned, a, b, e and f go
    /// back exactly as passed.
    /// </summary>
    public void Before(ref bool a, ref int b, int c, Ralsanex.Kernos.UI.WinSubHook.Interop.eMsg d, ref int e, ref int f)
    {
      if (m_BeforeDelegate != null) {
        m_BeforeDelegate(ref a, ref b, c, d, ref e, ref f);
        return;
      }
    }

    /// <summary>
    /// Works like Before with five arguments; without a handler, a, d and e return untouched.
    /// </summary>
    public void After(ref int a, int b, Ralsanex.Kernos.UI.WinSubHook.Interop.eMsg c, ref int d, ref int e)
    {
      if (m_AfterDelegate != null) {
        m_AfterDelegate(ref a, b, c, ref d, ref e);
        return;
      }
    }

    /// <summary>
    /// Internal, so only this assembly can create a sink, and every field starts empty.
    /// </summary>
    internal __cSubclass_SinkHelper()
    {
      m_dwCookie = 0;
      m_BeforeDelegate = null;
      m_AfterDelegate = null;
    }
  }

  [ClassInterface(ClassInterfaceType.None)]
  public sealed class __XPopUp_SinkHelper : __XPopUp {
    public __XPopUp_AfterOpenEventHandler m_AfterOpenDelegate;
    public __XPopUp_ClosePopUpEventHandler m_ClosePopUpDelegate;
    public __XPopUp_OpenPopUpEventHandler m_OpenPopUpDelegate;
    public __XPopUp_TextChangedEventHandler m_TextChangedDelegate;
    public int m_dwCookie;

    public void AfterOpen()
    {
      if (m_AfterOpenDelegate != null) {
        m_AfterOpenDelegate();
      }
    }

    public void ClosePopUp(int a)
    {
      if (m_ClosePopUpDelegate != null) {
        m_ClosePopUpDelegate(a);
      }
    }

    /// <summary>
    /// The value is passed by ref, so a handler can change what the event source reads back after
    /// the call.
    /// </summary>
    public void OpenPopUp(ref int a)
    {
      if (m_OpenPopUpDelegate != null) {
        m_OpenPopUpDelegate(ref a);
      }
    }

    public void TextChanged()
    {
      if (m_TextChangedDelegate != null) {
        m_TextChangedDelegate();
      }
    }

    internal __XPopUp_SinkHelper()
    {
      m_dwCookie = 0;
      m_AfterOpenDelegate = null;
      m_ClosePopUpDelegate = null;
      m_OpenPopUpDelegate = null;
      m_TextChangedDelegate = null;
    }
  }

  [ClassInterface(ClassInterfaceType.None)]
  public sealed class __OpenSaveDlg_SinkHelper : __OpenSaveDlg {
    public __OpenSaveDlg_FilterChangedEventHandler m_FilterChangedDelegate;
    public __OpenSaveDlg_FileNameTextClickEventHandler m_FileNameTextClickDelegate;
    public __OpenSaveDlg_FolderChangedEventHandler m_FolderChangedDelegate;
    public __OpenSaveDlg_FileSelectedEventHandler m_FileSelectedDelegate;
    public __OpenSaveDlg_FileSelectionChangedEventHandler m_FileSelectionChangedDelegate;
    public int m_dwCookie;

    public void FilterChanged(int a)
    {
      if (m_FilterChangedDelegate != null) {
        m_FilterChangedDelegate(a);
        return;
      }
    }

    public void FileNameTextClick()
    {
      if (m_FileNameTextClickDelegate != null) {
        m_FileNameTextClickDelegate();
        return;
      }
    }

    /// <summary>
    /// The string is passed by ref so a handler can replace it. FileSelected and
    /// FileSelectionChanged forward their strings the same way.
    /// </summary>
    public void FolderChanged(ref string a)
    {
      if (m_FolderChangedDelegate != null) {
        m_FolderChangedDelegate(ref a);
        return;
      }
    }

    public void FileSelected(ref string a)
    {
      if (m_FileSelectedDelegate != null) {
        m_FileSelectedDelegate(ref a);
        return;
      }
    }

    public void FileSelectionChanged(ref string a)
    {
      if (m_FileSelectionChangedDelegate != null) {
        m_FileSelectionChangedDelegate(ref a);
        return;
      }
    }

    internal __OpenSaveDlg_SinkHelper()
    {
      m_dwCookie = 0;
      m_FilterChangedDelegate = null;
      m_FileNameTextClickDelegate = null;
      m_FolderChangedDelegate = null;
      m_FileSelectedDelegate = null;
      m_FileSelectionChangedDelegate = null;
    }
  }

  /// <summary>
  /// Imported COM class marked creatable. Constructing it makes the runtime create the COM object
  /// identified by this GUID.
  /// </summary>
  [ComImport]
  [Guid("4C78A70E-8249-40DB-B852-E63457EA61F2")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  public class ConfirmNotSavedClass : _ConfirmNotSaved, ConfirmNotSaved {
    /// <summary>
    /// Extern with InternalCall has no managed body; the runtime routes the call through the COM
    /// object's dispatch id.
    /// </summary>
    [DispId(0x6003000D)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Show();
  }

  [Guid("D3CEB490-D508-47ac-BA65-6F4893F70E99")]
  public enum EBorderStyles {
    bsNone = 0,
    bsFixedSingle = 1,
  }

  [Guid("48C29989-33EA-450b-84BF-C4ED11E39D44")]
  public enum EConfirmAnswer {
    ceaUndefined = 0,
    ceaCancel = 1,
    ceaSave = 2,
    ceaDontSave = 3,
  }

  [Guid("0AC16C2F-FBB6-4d08-BF71-07DB8F15214F")]
  public enum EOpenSaveDlgMode {
    osdmUndefined = 0,
    osdmOpen = 1,
    osdmSave = 2,
  }

  /// <summary>
  /// Each value is explicit, so the declaration order, which differs from numeric order, does not
  /// change any member's value.
  /// </summary>
  [Guid("70BEAED2-96E0-4b67-8745-9F5C7C562664")]
  public enum EScaleMode {
    scHimetric = 8,
    scInches = 5,
    scMillimeters = 6,
    scPixels = 3,
    scPoints = 2,
    scTwips = 1,
    scUser = 0,
    scCentimeters = 7,
    scCharacters = 4,
    scContainerPosition = 9,
    scContainerSize = 10,
  }

  [ComImport]
  [Guid("127F9F76-03FC-43fd-8D9E-A1B18B0F0385")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [ClassInterface(ClassInterfaceType.None)]
  public class FileNameCollectionClass : _FileNameCollection, FileNameCollection, IEnumerable {
    /// <summary>
    /// The managed string is marshaled to COM as a BSTR.
    /// </summary>
    [DispId(0x60030001)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Add([In, MarshalAs(UnmanagedType.BStr)] string sFileName);

    [DispId(0x60030002)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Remove([In] int lIndex);

    /// <summary>
    /// Dispatch id -4 is the standard new-enum member and flag 0x40 hides it. The custom marshaler
    /// turns the returned COM enumerator into an IEnumerator, so foreach works on the collection.
    /// </summary>
    [DispId(-4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    [TypeLibFunc(0x40)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public virtual extern IEnumerator GetEnumerator();
  }
}
