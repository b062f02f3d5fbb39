/*
 * Path helpers for finding files. Relative names resolve against the working directory, and
 * directory parts are cut at the last slash of either kind. GetSearchDirectories builds a list of
 * candidate directories once, under a lock on syncRoot, and keeps it for the life of the process.
 * The list is filled in a fixed order: this assembly's folder, then the calling, entry and
 * executing assemblies' folders, then the current and system directories. Duplicates are skipped,
 * and any source that throws is passed over.
 */
using System;
using System.Reflection;

using torbera.fonts;

using xslfo.collections;
using System.Security.Permissions;
using System.IO;

internal class UriHelper {
	private static VisitableList searchDirectories;

	private UriHelper() {
	}

	/// <returns> working directory </returns>
	public static String GetCurrentDirectoryPath() {
		// A Windows directory such as "C:\work" comes back as "C:\work/".
		string cwd = System.IO.Directory.GetCurrentDirectory();
		if (!cwd.EndsWith("/")) {
			cwd += ("/");
		}
		
		return cwd;
	}

	/// <summary>
	/// Example: "img/a.png" with working directory "C:\work" gives "C:\work/img/a.png". Rooted
	/// paths and URL-like strings are returned unchanged.
	/// </summary>
	public static String ResolvePath(String a) {
		if (IsAbsoluteOrUrl(a)) {
			return a;
		}
	
		String path = UriHelper.GetCurrentDirectoryPath();
	
		if (!path.EndsWith("/") && !path.EndsWith("\\")) {
			path += ("/");
		}
		path += (a);
		return path;
	}

	public static String GetDirectoryOf(String a) {
		if (a == null) {
			return null;
		}
		// Cuts after the last forward slash or backslash and then turns backslashes into forward
		// slashes, so "C:\work/img/a.png" gives "C:/work/img/". A name with no slash gives "" and
		// null gives null.
		int fs = a.LastIndexOf("/");
		int bs = a.LastIndexOf("\\");
		int slash = Math.Max(fs, bs);
	
		a = a.Substring(0, slash + 1);
	
		a = a.Replace('\\', '/');
	
		return a;
	}

	/// <summary>
	/// Returns the first two characters of the working directory path, such as "C:", or "" when the
	/// path is shorter.
	/// </summary>
	public static String GetDrivePrefix() {
		String path = GetCurrentDirectoryPath();
		if (path != null && path.Length > 1) {
			return path.Substring(0, 2);
		}
		return "";
	}

	public static bool IsAbsoluteOrUrl(String a) {
		if (a == null || a.Length < 1) {
			return false;
		}

		bool absPath = Path.IsPathRooted(a);
		if (absPath)
			return absPath;

		if (a.StartsWith("file://") || a.StartsWith("http")) {
			return true;
		}

		return absPath;
	}

	public static bool FileExists(String a) {
	    return File.Exists(a);
	}

	public static VisitableList GetSearchDirectories() {
		lock (syncRoot) {
			// The first directory found is added without a duplicate check because the list is
			// still empty at that point.
			if (searchDirectories == null) {
				searchDirectories = new VisitableList();
				Assembly assem = null;
				String loc = null;
		
				try {
					assem = Assembly.GetAssembly(typeof(UriHelper));
					if (assem != null) {
						loc = assem.Location;
						if (loc != null) {
						    FileInfo info = new FileInfo(loc);
						    String dir = info.DirectoryName;
							searchDirectories.AddItem(dir);
						}
					}
				} catch {
				}
		
				try {
					assem = Assembly.GetCallingAssembly();
					if (assem != null) {
						loc = assem.Location;
						if (loc != null) {
						    FileInfo info = new FileInfo(loc);
						    String dir = info.DirectoryName;
							if (!searchDirectories.@Contains(dir)) {
								searchDirectories.AddItem(dir);
							}
						}
					}
				} catch {
				}
		
				try {
					assem = Assembly.GetEntryAssembly();
					if (assem != null) {
						loc = assem.Location;
						if (loc != null) {
						    FileInfo info = new FileInfo(loc);
						    String dir = info.DirectoryName;
							if (!searchDirectories.@Contains(dir)) {
								searchDirectories.AddItem(dir);
							}
						}
					}
				} catch {
				}
		
				try {
					assem = Assembly.GetExecutingAssembly();
					if (assem != null) {
						loc = assem.Location;
						if (loc != null) {
						    FileInfo info = new FileInfo(loc);
						    String dir = info.DirectoryName;
							if (!searchDirectories.@Contains(dir)) {
								searchDirectories.AddItem(dir);
							}
						}
					}
				} catch {
				}
		
				try {
					loc = System.Environment.CurrentDirectory;
					if (loc != null) {
						String dir = loc;
						if (!searchDirectories.@Contains(dir)) {
							searchDirectories.AddItem(dir);
						}
					}
				} catch {
				}
		
				try {
					loc = System.Environment.SystemDirectory;
					if (loc != null) {
						String dir = loc;
						if (!searchDirectories.@Contains(dir)) {
							searchDirectories.AddItem(dir);
						}
					}
				} catch {
				}
			}
		}
		return searchDirectories;
	}

	/// <summary>
	/// Static field initialisers run before any static method executes, so the lock object exists
	/// before GetSearchDirectories first locks on it.
	/// </summary>
	private static byte[] syncRoot = new byte[0];
}
