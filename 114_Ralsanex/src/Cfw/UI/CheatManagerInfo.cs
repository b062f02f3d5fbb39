/*
 * Per-context state for cheat key handling: a buffer of typed keys, the last key press time, a
 * registered flag and a name-to-Cheat map. Instances come only from Get, because the constructor
 * is private; callers then read and change the returned object directly.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace Ralsanex.Cfw.UI
{
	internal class CheatManagerInfo : ContextElement
	{
		const string ContextElementKey = "__Ralsanex.Cfw.UI.CheatManagerInfo";
		readonly StringBuilder keys = new StringBuilder();
		/// <summary>
		/// DateTime.MinValue stands for no key press recorded yet.
		/// </summary>
		DateTime lastKeyPressTime = DateTime.MinValue;
		bool registered = false;
		readonly Dictionary<string, Cheat> registeredCheats = new Dictionary<string, Cheat>();

		CheatManagerInfo() { }

		public static CheatManagerInfo Get(IContext context)
		{
			// Passes GetOrInstall a fixed key and a factory for the private constructor, so the
			// same key is used for every context.
			return ContextElement.GetOrInstall<CheatManagerInfo, UIContext>(ContextElementKey, context, () => new CheatManagerInfo());
		}

		public StringBuilder Keys
		{
			get { return keys; }
		}

		public DateTime LastKeyPressTime
		{
			get { return lastKeyPressTime; }
			set { lastKeyPressTime = value; }
		}

		public bool Registered
		{
			get { return registered; }
			set { registered = value; }
		}

		public Dictionary<string, Cheat> RegisteredCheats
		{
			get { return registeredCheats; }
		}
	}
}
