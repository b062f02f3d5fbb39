namespace Ralsanex.Kernos.UI.Controls.Win.XAppCommonLib.Interop
{
    using System.Runtime.InteropServices;
    using Ralsanex.Selnerix.UI.Controls.Win.XAppCommonLib.Interop;

    // Coclass interfaces of the classes declared in this namespace: each carries the GUID of its
    // default interface where the tree holds it.

    [ComImport, Guid("175C9CEB-03E3-4033-9DA5-64F575B34564"), CoClass(typeof(OpenSaveDlgClass))]
    public interface OpenSaveDlg : _OpenSaveDlg, __OpenSaveDlg_Event
    {
    }

    [ComImport, Guid("900CD145-76FD-4209-BDE3-2778088312E7"), CoClass(typeof(PowerMessageClass))]
    public interface PowerMessage : _PowerMessage
    {
    }

    [ComImport, Guid("B0B1BF49-E700-4D44-A90C-1363AA0DA47F"), CoClass(typeof(TranslationItemClass))]
    public interface TranslationItem : _TranslationItem
    {
    }

    [ComImport, Guid("53EC6F67-0F79-47F4-B2A6-0E3A079132B1"), CoClass(typeof(cSubclassClass))]
    public interface cSubclass : _cSubclass, __cSubclass_Event
    {
    }

    [ComImport, Guid("62CB8F13-FF75-4E32-87C2-16B3A98B9598"), CoClass(typeof(cHookClass))]
    public interface cHook : _cHook
    {
    }

    /// <summary>
    /// Coclass interface of ITranslationItemClass; _ITranslationItem's GUID is not in the tree.
    /// </summary>
    [CoClass(typeof(ITranslationItemClass))]
    public interface ITranslationItem : _ITranslationItem
    {
    }

    /// <summary>
    /// The translation callback (FontChanged, Font) that ITranslationItemClass and OpenSaveDlgClass
    /// hold; nothing in the tree calls it through this interface, and its GUID is not in the tree.
    /// </summary>
    public interface _ITranslationItem
    {
    }
}
