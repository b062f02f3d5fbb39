namespace Ralsanex.Kernos {
	/// <summary>
	/// When a <see cref="WeakDictionary{TKey, TValue}"/> removes the entries whose keys were collected.
	/// </summary>
	public enum WeakDictionnaryAutoCollectRule {
		/// <summary>Only when RemoveCollectedEntries is called.</summary>
		None,
		/// <summary>After each Add.</summary>
		Add,
		/// <summary>After each lookup.</summary>
		Get,
		/// <summary>After each Add and each lookup.</summary>
		Both
	}
}
