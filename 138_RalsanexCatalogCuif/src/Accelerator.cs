using System;
using System.Linq;

namespace Ralsanex.Catalog.Cuif
{
	/// <summary>
	/// Holds an accelerator id, execute handler delegate and enabled state.
	/// The user sets the enabled state when they wish for it to participate the in the 
	/// process of processing key data and checking for matches.
	/// </summary>
	internal class Accelerator : IAccelerator
	{
		/// <summary>
		/// Initializes a new accelerator with its id, description and execution options.
		/// </summary>
		public Accelerator(string id, string descr, bool runAsync, bool mainWindowOnly)
		{
			Id = id;
			Description = descr;
			RunAsync = runAsync;
			// New accelerators start enabled and not yet activated.
			Enabled = true;
			Activated = false;
			MainWindowOnly = mainWindowOnly;
		}

		/// <summary>
		/// Read only name.
		/// </summary>
		public string Id
		{
			get;
			private set;
		}

		/// <summary>
		/// Read only description.
		/// </summary>
		public string Description
		{
			get;
			private set;
		}

		public bool RunAsync
		{
			get;
			private set;
		}

		/// <summary>
		/// Allow the user to set the enabled state.
		/// </summary>
		public bool Enabled
		{
			get;
			set;
		}

		/// <summary>
		/// Returns whether a raise action has been performed using
		/// the accelerator.
		/// </summary>
		public bool Activated
		{
			get;
			set;
		}

		public bool MainWindowOnly
		{
			get;
			private set;
		}

		public IHotKey[] HotKeys
		{
			// Built fresh on every read from the shared context data, so the array reflects
			// bindings at that moment and editing it changes nothing.
			get { return AcceleratorsData.Get().GetAcceleratorHotKeys(this).ToArray(); }
		}

		public void BindToKeySequence(string keySequence)
		{
			AcceleratorsData.Get().BindToKeySequence(Id, keySequence);
		}

		public void BindToKeyCode(string keyCode)
		{
			AcceleratorsData.Get().BindToKeyCode(Id, keyCode);
		}

		public void BindToHotKey(int hotKeyId, string keys)
		{
			AcceleratorsData.Get().BindToHotKey(Id, hotKeyId, keys);
		}

		/// <summary>
		/// Calls the raise handler, if one exists and Accelerator is enabled.
		/// </summary>
		public void FireExecute(string keys)
		{
			// Disabled accelerators ignore the call entirely, so no handler runs and no event args
			// are created.
			if (Enabled)
			{
				if (null != Execute)
				{
					AcceleratorEventArgs eventArgs = new AcceleratorEventArgs(this, keys);
					// Handlers run one at a time in subscription order; the first one that sets
					// Handled stops the rest, so a later subscriber cannot override an earlier one
					// that claims the keys.
					foreach (EventHandler<AcceleratorEventArgs> eventHandler in Execute.GetInvocationList())
					{
						eventHandler(this, eventArgs);
						if (eventArgs.Handled)
						{
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// The raise action.
		/// </summary>
		public event EventHandler<AcceleratorEventArgs> Execute;
	}
}
