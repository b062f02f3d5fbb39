/*
 * Resolves a few Windows known folders to their paths by looking up each folder's GUID in a fixed
 * table and asking shell32 for the path.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Ralsanex.FastReporter.Common.Classes
{
    public static class KnownFolders
    {
        #region Shell32.dll P/Invoke signatures

        // https://docs.microsoft.com/en-us/windows/win32/api/shlobj_core/nf-shlobj_core-shgetknownfolderpath
        [DllImport("shell32", CharSet = CharSet.Unicode, ExactSpelling = true, PreserveSig = false)]
        private static extern string SHGetKnownFolderPath([MarshalAs(UnmanagedType.LPStruct)] Guid guid, uint dwFlags, int hToken = 0);

        #endregion Shell32.dll P/Invoke signatures

        // https://docs.microsoft.com/en-us/windows/win32/shell/knownfolderid
        private static readonly Dictionary<KnownFolder, Guid> DicKnownFolderGuid = new Dictionary<KnownFolder, Guid>()
        {
            { KnownFolder.Contacts, new Guid("56784854-C6CB-462B-8169-88E350ACB882") },
            { KnownFolder.Downloads, new Guid("374DE290-123F-4565-9164-39C4925E467B") },
            { KnownFolder.Favorites, new Guid("1777F761-68AD-4D8A-87BD-30B759FA33DD") },
            { KnownFolder.Links, new Guid("BFB9D5E0-C6A9-404C-B2B2-AE6DB6AF4968") },
            { KnownFolder.SavedGames, new Guid("4C5C32FF-BB9D-43B0-B5B4-2D72E54EAAA4") },
            { KnownFolder.SavedSearches, new Guid("7D1D3A04-DEBB-4115-95CF-2F29DA2920DA") }
        };

        public static string GetPath(KnownFolder knownFolder)
        {
            // An enum value missing from the table throws KeyNotFoundException. Because
            // PreserveSig is false, a failing HRESULT from the shell call is raised as an
            // exception instead of being returned, and the Unicode path is marshaled into a .NET
            // string.
            return SHGetKnownFolderPath(DicKnownFolderGuid[knownFolder], 0);
        }
    }
}
