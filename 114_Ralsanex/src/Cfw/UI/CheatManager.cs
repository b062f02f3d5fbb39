/*
 * Watches the view's window for Ctrl+Alt key sequences and runs the cheat whose key matches the
 * typed characters; registered cheats, the key buffer, the last key time and a Registered flag
 * live in a CheatManagerInfo shared per context. ActivateManager stores the view and hooks the
 * keyboard when enabled, and DeactivateManager unhooks it. Cheats can also be fired directly by
 * key, and a built-in cheat keyed by ShowCheatListCheat opens a list of registered cheats.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Ralsanex.Cfw.UI;
using Ralsanex.Kernos.Reflection;
using System.Threading;

namespace Ralsanex.Cfw.UI
{
	public class CheatManager : UIManager
	{
		public const string ManagerId = "__Ralsanex.Cfw.UI.CheatManager";

		/// <summary>
		/// Longest allowed gap between Ctrl+Alt key presses, 1.5 seconds, before the typed sequence
		/// restarts.
		/// </summary>
		private static readonly TimeSpan CheatDelay = new TimeSpan(0, 0, 0, 1, 500);

		private bool enabled = true;
		private string showCheatListCheat;
		private UIView uiView;
		private bool attached;

		public bool Enabled
		{
			get { return enabled; }
			set 
			{
				enabled = value;
				// Before a view has been assigned the flag is only stored; ActivateManager applies
				// it later.
				if (this.uiView == null)
					return;
				if (enabled)
					this.Activate();
				else
					this.Deactivate();
			}
		}

		public string ShowCheatListCheat
		{
			get { return showCheatListCheat; }
			set 
			{
				if (showCheatListCheat != value)
				{
					this.UnregisterCheat(showCheatListCheat);
					this.showCheatListCheat = value;
					this.RegisterCheat(new Cheat(showCheatListCheat,
						"Displays the cheats currently registered with the cheat manager.",
						new Action<Cheat>(this.OnCheat)));
				}
			}
		}

        internal Dictionary<string, Cheat> RegisteredCheats
        {
            get { return CheatManagerInfo.Get(this.Context).RegisteredCheats; }
        }

		public CheatManager(IContext context) :
			this(context, String.Empty, true)
		{
		}

		public CheatManager(IContext context, string showCheatListCheat) :
			this(context, showCheatListCheat, true)
		{
		}

		public CheatManager(IContext context, string showCheatListCheat, bool enabled) :
			base(ManagerId, context)
		{
			this.showCheatListCheat = showCheatListCheat;
			this.enabled = enabled;
		}

		protected override void ActivateManager(UIView view)
		{
			this.uiView = view;
			if (this.enabled)
				this.Activate();
		}

		private void Activate()
		{
			CheatManagerInfo info = CheatManagerInfo.Get(this.Context);
			// Only the first manager to activate in a context hooks the keyboard, and attached
			// records that this instance is the one, so Deactivate on any other instance does
			// nothing.
			if (!info.Registered)
			{
				info.Registered = true;
				this.attached = true;
				Control viewControl = this.uiView.Window.GetControl();
				viewControl.KeyUp += this.OnKeyPress;
				
				Form viewForm = viewControl as Form;
				if (viewForm != null)
				{
					// Lets the form see key events before its focused child control, so the
					// sequence is caught anywhere in the window.
					viewForm.KeyPreview = true;
				}

				if (!String.IsNullOrEmpty(this.showCheatListCheat))
				{
					this.RegisterCheat(new Cheat(showCheatListCheat,
						"Displays the cheats currently registered with the cheat manager.",
						new Action<Cheat>(this.OnCheat)));
				}
			}
		}

		private void Deactivate()
		{
			CheatManagerInfo info = CheatManagerInfo.Get(this.Context);
			if (info.Registered && this.attached)
			{
				info.Registered = false;
				this.attached = false;
				Control viewControl = this.uiView.Window.GetControl();
				viewControl.KeyUp -= this.OnKeyPress;

				if (!String.IsNullOrEmpty(this.showCheatListCheat))
				{
					this.UnregisterCheat(showCheatListCheat);
				}
			}
		}

		private void OnCheat(Cheat cheat)
		{
			UIView view = UIView.FindView(this.Context, this);
			// Cheats fired from key presses run on a thread pool thread, so the list form is
			// created by re-entering this method on the window's thread.
			if (view.Window.InvokeRequired)
			{
				view.Window.Invoke(
					new MethodInvoker(
						delegate
						{
							this.OnCheat(cheat);
						}));
				return;
			}

			(new CheatListForm(this)).Show(view.Window == null ? null : view.Window.GetControl());
		}

		protected override void DeactivateManager(UIView uiView)
		{
			this.Deactivate();
		}

		public void RegisterCheat(Cheat cheat)
		{
			CheatManagerInfo info = CheatManagerInfo.Get(this.Context);
			// A duplicate key is ignored, so the first registration under a key stays in place.
			if (!info.RegisteredCheats.ContainsKey(cheat.Key))
			{
				info.RegisteredCheats.Add(cheat.Key, cheat);
			}
		}

		public void UnregisterCheat(Cheat cheat)
		{
			this.UnregisterCheat(cheat.Key);
		}

		public void UnregisterCheat(string cheat)
		{
			CheatManagerInfo info = CheatManagerInfo.Get(this.Context);
			if (info.RegisteredCheats.ContainsKey(cheat))
			{
				info.RegisteredCheats.Remove(cheat);
			}
		}

		public void FireCheat(string cheatId)
		{
			CheatManagerInfo info = CheatManagerInfo.Get(this.Context);
			if (this.enabled)
			{
				Cheat cheat;
				if (info.RegisteredCheats.TryGetValue(cheatId, out cheat))
				{
					Action<Cheat> cheatMethod = cheat.TargetMethod;
					cheatMethod(cheat);
				}
			}
		}

		private void OnKeyPress(object sender, KeyEventArgs e)
		{
			CheatManagerInfo info = CheatManagerInfo.Get(this.Context);
			if (e.Control && e.Alt)
			{
				DateTime curTime = DateTime.Now;
				// Example: Ctrl+Alt+G then Ctrl+Alt+O within 1.5 seconds builds "GO"; a longer
				// pause clears the buffer before the next key is added, and non-matching keys stay
				// buffered until a timeout or match.
				if (curTime.Subtract(info.LastKeyPressTime) > CheatDelay)
					info.Keys.Length = 0;
				info.LastKeyPressTime = curTime;

				info.Keys.Append((char)e.KeyValue);
				string cheat = info.Keys.ToString();
				Cheat registeredCheat;
				if (info.RegisteredCheats.TryGetValue(cheat, out registeredCheat))
				{
					// The handler runs on the thread pool so the UI thread is not blocked; any UI
					// work in a cheat must marshal itself back.
					ThreadPool.QueueUserWorkItem(
						delegate(object arg)
						{
							Action<Cheat> cheatMethod = registeredCheat.TargetMethod;
							cheatMethod(registeredCheat);
						}, null);
					info.Keys.Length = 0;
				}
			}
		}
	}
}
