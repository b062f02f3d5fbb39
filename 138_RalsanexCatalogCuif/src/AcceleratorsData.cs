/*
 * Keeps the accelerator registry and its key bindings in one context-held instance reached through
 * Get. Accelerators are stored by id, and each binding table maps a trigger to an accelerator id:
 * exact key-sequence strings, anchored regular expressions, Keys codes and HotKey objects. Lookups
 * build or parse a trigger, find the id, then resolve it through GetAcceleratorById, so a binding
 * whose accelerator was never added or has been removed yields null. Remove clears an accelerator
 * together with every binding that points at it. Modifiers are encoded as fixed text prefixes in
 * sequences and as a bitmask in hot keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// Context holder for state aware data for the Accelerator Manager.
	/// </summary>
	internal class AcceleratorsData : ContextData
	{
		#region Fields

		private readonly WeakList<IAcceleratorsWindow> acceleratorsWindows = new WeakList<IAcceleratorsWindow>();
		private readonly Dictionary<string, Accelerator> acceleratorsById = new Dictionary<string, Accelerator>();
		/// <summary>
		/// Exact sequences compare case-insensitively under the current culture, so "ctrl__a" and
		/// "CTRL__A" are one key, and binding both makes the second Add throw.
		/// </summary>
		private readonly Dictionary<string, string> bindingsByKeySequence = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
		/// <summary>
		/// Regex keys compare by reference, so binding the same pattern twice gives two entries
		/// rather than a duplicate-key error.
		/// </summary>
		private readonly Dictionary<Regex, string> bindingsByRegexSequence = new Dictionary<Regex,string>();
		private readonly Dictionary<Keys, string> bindingsByKeyCode = new Dictionary<Keys, string>(); 
		/// <summary>
		/// HotKey defines no equality of its own, so every binding is a distinct key even when
		/// hot-key ids repeat; lookups by id scan and take the first match.
		/// </summary>
		private readonly Dictionary<HotKey, string> bindingsByHotKey = new Dictionary<HotKey,string>(); 

		/// <summary>
		/// Prefix tokens put in front of a key sequence; lookups always emit them in ALT, CTRL,
		/// SHIFT, WINDOWS order.
		/// </summary>
		private const string ALT_MODIFIER_STRING = "ALT__";
		private const string CTRL_MODIFIER_STRING = "CTRL__";
		private const string SHIFT_MODIFIER_STRING = "SHIFT__";
		private const string WINDOWS_MODIFIER_STRING = "WINDOWS__";

		/// <summary>
		/// Distinct bits, so BindToHotKey can OR them into one modifier mask.
		/// </summary>
		private const int ALT_MODIFIER = 1;
		private const int CTRL_MODIFIER = 2;
		private const int SHIFT_MODIFIER = 4;
		private const int WINDOWS_MODIFIER = 8;

		private readonly StringBuilder keys = new StringBuilder();

		#endregion

		#region Constructor

		/// <summary>
		/// Private, so instances come only from Get.
		/// </summary>
		private AcceleratorsData()
		{
		}

		#endregion

		/// <summary>
		/// Returns the keys that have been accumulated in the Manager.
		/// </summary>
		internal StringBuilder Keys
		{
			// Returns the live buffer, not a copy; callers accumulate and clear keys on this
			// shared instance.
			get { return keys; }
		}

		/// <summary>
		/// Gets or sets the time of the last key press.
		/// </summary>
		internal DateTime LastKeyPressTime { get; set; }

		/// <summary>
		/// The acceleratorsWindows
		/// </summary>
		internal WeakList<IAcceleratorsWindow> AcceleratorsWindows
		{
			get { return acceleratorsWindows; }
		}

		/// <summary>
		/// Adds the accelerator.
		/// </summary>
		/// <param name="accelerator">The accelerator.</param>
		internal void Add(Accelerator accelerator)
		{
			// Dictionary.Add throws on a duplicate or null id, so each accelerator id can be added
			// once until it is removed.
			acceleratorsById.Add(accelerator.Id, accelerator);
		}

		/// <summary>
		/// Remove an Accelerator and all of its bindings from the Accelerators collection.
		/// </summary>
		/// <param name="accelerator"></param>
		internal void Remove(Accelerator accelerator)
		{
			// Removing an id that is not present does nothing here; the binding sweeps below still
			// run.
			acceleratorsById.Remove(accelerator.Id);
			// Keys are collected first and deleted afterwards because removing from a Dictionary
			// while enumerating it throws InvalidOperationException; the same pattern repeats for
			// each table.
			List<string> keysToRemove = new List<string>();
			foreach (KeyValuePair<string, String> binding in bindingsByKeySequence.Where(b => b.Value == accelerator.Id))
			{
				keysToRemove.Add(binding.Key);
			}
			foreach (string keyToRemove in keysToRemove)
			{
				bindingsByKeySequence.Remove(keyToRemove);
			}

			List<Regex> regexesToRemove = new List<Regex>();
			foreach (KeyValuePair<Regex, String> binding in bindingsByRegexSequence.Where(b => b.Value == accelerator.Id))
			{
				regexesToRemove.Add(binding.Key);
			}
			foreach (Regex regex in regexesToRemove)
			{
				bindingsByRegexSequence.Remove(regex);
			}

			List<HotKey> hotKeysToRemove = new List<HotKey>();
			foreach (KeyValuePair<HotKey, String> binding in bindingsByHotKey.Where(b => b.Value == accelerator.Id))
			{
				hotKeysToRemove.Add(binding.Key);
			}
			foreach (HotKey key in hotKeysToRemove)
			{
				bindingsByHotKey.Remove(key);
			}

			List<Keys> keyCodesToRemove = new List<Keys>();
			foreach (KeyValuePair<Keys, string> binding in bindingsByKeyCode.Where(b => b.Value == accelerator.Id))
			{
				keyCodesToRemove.Add(binding.Key);
			}
			foreach (Keys key in keyCodesToRemove)
			{
				bindingsByKeyCode.Remove(key);
			}
		}

		/// <summary>
		/// Attempt to get an accelerator by its id string. Returns null if id not found.
		/// </summary>
		/// <param name="id">Id string of object to find.</param>
		/// <returns>An Accelerator object or null.</returns>
		internal Accelerator GetAcceleratorById(string id)
		{
			Accelerator foundAccelerator;
			// Null or empty ids return null without touching the dictionary, which lets
			// GetAcceleratorByKeySequence pass an unmatched null id straight through.
			if (!string.IsNullOrEmpty(id) && acceleratorsById.TryGetValue(id, out foundAccelerator))
			{
				return foundAccelerator;
			}

			return null;
		}

		/// <summary>
		/// Returns the accelerator bound to the supplied key sequence and modifiers, matching exact
		/// sequences first and regular expression sequences after.
		/// </summary>
		/// <param name="newKeys">The key sequence to look up.</param>
		/// <param name="alt">The ALT.</param>
		/// <param name="ctrl">The CTRL.</param>
		/// <param name="shift">The SHIFT.</param>
		/// <param name="windows">The WINDOWS.</param>
		/// <returns>
		/// The bound Accelerator, or null.
		/// </returns>
		internal Accelerator GetAcceleratorByKeySequence(string newKeys, bool alt, bool ctrl, bool shift, bool windows)
		{
			// Builds the lookup key from modifier prefixes followed by the raw keys: with alt and
			// ctrl set and newKeys "F5", the key is "ALT__CTRL__F5".
			StringBuilder keysString = new StringBuilder();
			if (alt) keysString.Append(ALT_MODIFIER_STRING);
			if (ctrl) keysString.Append(CTRL_MODIFIER_STRING);
			if (shift) keysString.Append(SHIFT_MODIFIER_STRING);
			if (windows) keysString.Append(WINDOWS_MODIFIER_STRING);
			keysString.Append(newKeys);
			string id;
			if (!bindingsByKeySequence.TryGetValue(keysString.ToString(), out id))
			{
				// Regexes are tried only when no exact binding exists, and against the full
				// prefixed string, so patterns must account for the modifier tokens; the first
				// match in dictionary enumeration order wins.
				foreach (Regex key in bindingsByRegexSequence.Keys)
				{
					if (key.Match(keysString.ToString()).Success)
					{
						id = bindingsByRegexSequence[key];
						break;
					}
				}
			}
			return GetAcceleratorById(id);
		}

		internal Accelerator GetAcceleratorByKeyCode(Keys keyCode)
		{
			string acceleratorId;
			// Unbound key codes return null.
			if (bindingsByKeyCode.TryGetValue(keyCode, out acceleratorId))
			{
				return GetAcceleratorById(acceleratorId);
			}

			return null;
		}

		internal Accelerator GetAcceleratorByHotKey(int hotKeyId)
		{
			// Linear scan because the dictionary is keyed by HotKey instance, not by id.
			foreach (HotKey key in bindingsByHotKey.Keys)
			{
				if (key.Id == hotKeyId)
				{
					return GetAcceleratorById(bindingsByHotKey[key]);
				}
			}

			return null;
		}

		internal HotKey GetHotKey(int hotKeyId)
		{
			foreach (HotKey key in bindingsByHotKey.Keys)
			{
				if (key.Id == hotKeyId)
				{
					return key;
				}
			}

			return null;
		}

		internal void BindToKeySequence(string id, string newKeys)
		{
			// A pattern anchored with both ^ and $, such as "^CTRL__\d$", becomes a regex binding;
			// anything else is an exact sequence. Both paths use Add, so rebinding an existing
			// exact sequence throws.
			if (newKeys.StartsWith("^") && newKeys.EndsWith("$"))
			{
				this.bindingsByRegexSequence.Add(new Regex(newKeys), id);
			}
			else
			{
				bindingsByKeySequence.Add(newKeys, id);
			}
		}

		internal void BindToKeyCode(string id, string keyCode)
		{
			KeysConverter converter = new KeysConverter();
			// The text is trimmed, then parsed by KeysConverter, which throws on text it cannot
			// parse. The indexer assignment silently replaces any earlier binding for the same key
			// code.
			Keys key = (Keys)converter.ConvertFromInvariantString(keyCode.Trim());
			bindingsByKeyCode[key] = id;
		}

		internal void BindToHotKey(string id, int hotKeyid, string newKeys)
		{
			int modifiers = 0;
			// The untouched text is kept for display through HotKey.ToString.
			string originalKeys = newKeys;
			//remove modifiers from keys string
			if (newKeys.Contains(ALT_MODIFIER_STRING))
			{
				// Each token is removed wherever it occurs and its bit is set: "CTRL__SHIFT__F2"
				// leaves "F2" with modifiers 2 | 4 = 6.
				newKeys = newKeys.Replace(ALT_MODIFIER_STRING, string.Empty);
				modifiers |= ALT_MODIFIER;
			}
			if (newKeys.Contains(CTRL_MODIFIER_STRING))
			{
				newKeys = newKeys.Replace(CTRL_MODIFIER_STRING, string.Empty);
				modifiers |= CTRL_MODIFIER;
			}
			if (newKeys.Contains(SHIFT_MODIFIER_STRING))
			{
				newKeys = newKeys.Replace(SHIFT_MODIFIER_STRING, string.Empty);
				modifiers |= SHIFT_MODIFIER;
			}
			if (newKeys.Contains(WINDOWS_MODIFIER_STRING))
			{
				newKeys = newKeys.Replace(WINDOWS_MODIFIER_STRING, string.Empty);
				modifiers |= WINDOWS_MODIFIER;
			}

			KeysConverter converter = new KeysConverter();
			// The remaining text is parsed as a Keys value and stored as its integer code; unknown
			// text makes the converter throw before anything is bound.
			int key = (int)converter.ConvertFromInvariantString(newKeys.Trim());

			// A new HotKey instance is created on each call, so this Add never meets a duplicate
			// key.
			bindingsByHotKey.Add(new HotKey(hotKeyid, modifiers, key, originalKeys), id);
		}

		internal Accelerator[] GetAccelerators()
		{
			// Returns a snapshot array; later Add or Remove calls do not change it.
			return acceleratorsById.Values.ToArray();
		}

		internal List<object> GetAcceleratorBindings(Accelerator accelerator)
		{
			// Mixed result: strings for exact sequences, then Regex, HotKey and Keys objects,
			// grouped in that order.
			List<object> bindings = new List<object>();
			foreach (var binding in bindingsByKeySequence.Where(b => b.Value == accelerator.Id))
			{
				bindings.Add(binding.Key);
			}
			foreach (KeyValuePair<Regex, string> binding in bindingsByRegexSequence.Where(b => b.Value == accelerator.Id))
			{
				bindings.Add(binding.Key);
			}
			foreach (KeyValuePair<HotKey, string> binding in bindingsByHotKey.Where(b => b.Value == accelerator.Id))
			{
				bindings.Add(binding.Key);
			}
			foreach (KeyValuePair<Keys, string> binding in bindingsByKeyCode.Where(b => b.Value == accelerator.Id))
			{
				bindings.Add(binding.Key);
			}

			return bindings;
		}

		internal List<HotKey> GetAcceleratorHotKeys(Accelerator accelerator)
		{
			List<HotKey> hotKeys = new List<HotKey>();
			// Backs Accelerator.HotKeys, which copies this list into an array on each read.
			foreach (KeyValuePair<HotKey, string> binding in bindingsByHotKey.Where(b => b.Value == accelerator.Id))
			{
				hotKeys.Add(binding.Key);
			}
			return hotKeys;
		}

		/// <summary>
		/// Return an existing instance of the AcceleratorsData instance or create a new one.
		/// </summary>
		/// <returns></returns>
		internal static AcceleratorsData Get()
		{
			// Supplies the factory that GetOrInstall uses for the "AcceleratorsData" entry; the
			// private constructor is reachable only through this delegate.
			return GetOrInstall<AcceleratorsData>("AcceleratorsData", delegate 
				{ return new AcceleratorsData(); });
		}
	}
}
