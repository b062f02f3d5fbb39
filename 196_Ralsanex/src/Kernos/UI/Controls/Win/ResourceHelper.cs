/*
 * Loads strings and objects from the StringTable resource of this assembly, named from this
 * class's namespace, through one ResourceManager built in the static constructor. Lookups swallow
 * any exception and return an empty string or null instead.
 */
using System;
using System.Resources;
using System.Reflection;

namespace Ralsanex.Kernos.UI.Controls.Win
{
	internal sealed class ResourceHelper
	{
		static private ResourceManager _rm;

		private ResourceHelper()
		{
		}

		static ResourceHelper()
		{
			// cache our resources
			Type t = typeof(ResourceHelper);
			string s = t.Namespace + ".Resources.StringTable";
			_rm = new ResourceManager(s, Assembly.GetExecutingAssembly());
		}
		internal static string GetString(string ResStringID)
		{
			try
			{
				string s = _rm.GetString(ResStringID);
				return s;
			}
			catch
			{
				return String.Empty;
			}
		}
		internal static object GetObject(string ResObjectID)
		{
			try
			{
				object o = _rm.GetObject(ResObjectID);
				return o;
			}
			catch
			{
				return null;
			}
		}
	}
}
