/*
 * Holds per-context keypad navigation state: a stack of zone activation layers, where the top
 * layer's manager is the enabled one, plus the highlight color for navigable zones. Get installs
 * one instance under a fixed key and returns it on later calls. Pushing a manager disables the
 * current top and enables the new one, while popping re-enables the layer beneath. Each layer
 * keeps its own running navigation priority, so it resumes where it left off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Cuif
{
	internal class KeypadNavigationData : ContextData
	{
		// A stack of layers of zone activation managers which represent
		// areas of navigation.  The TOP layer is always active
		private readonly Stack<ZoneActivationLayer> stackOfActivationLayers;

        internal static KeypadNavigationData Get()
        {
            return GetOrInstall<KeypadNavigationData>(
                "KeypadNavigationData", () => new KeypadNavigationData());
        }

		/// <summary>
		/// The stack is created only when the platform service reports keypad support and the
		/// workspace root has an activation manager; otherwise it stays null.
		/// </summary>
		private KeypadNavigationData()
		{
			// If platform doesn't support keypad navigation there's no
			// need to store any data
			IPlatformService service = Context.Get<IPlatformService>();
			IPlatform platform = service == null ? null : service.Platform;
			if (platform != null && platform.SupportsKeypadNavigation)
			{
				IZoneActivationManager activationManager =
					CuifApplication.WorkspaceRoot.ZoneActivationManager;
				if (activationManager != null)
				{
					stackOfActivationLayers = new Stack<ZoneActivationLayer>();
					stackOfActivationLayers.Push(new ZoneActivationLayer(activationManager));
				}
			}
			else
			{
				// If not supported, make sure the stack of activation layers is
				// empty
				stackOfActivationLayers = null;
			}

			// Defaults to the dark hover color and is replaced by the NavigableZoneHighlightColor
			// setting when present, with the default passed to the parser as its fallback.
			Color color = RalsanexColors.DarkHoverBackColor;
			ComponentSettings settings = Context.ApplicationService.ComponentLoader.
				GetSettings(GetType().Namespace);
			if (settings != null &&
				settings.String.Contains("NavigableZoneHighlightColor"))
			{
				color = ColorUtil.FromArgbString(
					settings.String["NavigableZoneHighlightColor"], color);
			}
			NavigableZoneHighlightColor = color;
		}

		/// <summary>
		/// Returns false, so the two getters below give null and 0 and PushZoneActivationManager
		/// does nothing, whatever the stack holds.
		/// </summary>
		internal bool IsSupported
		{
			get { return false; }
		}

		internal IZoneActivationManager ZoneActivationManager
		{
			get
			{
				return IsSupported ? stackOfActivationLayers.Peek().ZoneActivationManager : null;
			}
		}

		internal int NextZoneNavigationPriority
		{
			get
			{
				return IsSupported ?
					stackOfActivationLayers.Peek().NextZoneNavigationPriority : 0;
			}
		}

		internal Color NavigableZoneHighlightColor { get; set; }

		internal void PushZoneActivationManager(IZoneActivationManager zoneActivationManager)
		{
			if (zoneActivationManager != null && IsSupported)
			{
				stackOfActivationLayers.Peek().ZoneActivationManager.Enabled = false;
				stackOfActivationLayers.Push(new ZoneActivationLayer(zoneActivationManager));
			}
		}

		internal void PopZoneActivationManager()
		{
			// The bottom layer is never popped, so there is always a top layer to re-enable.
			if (stackOfActivationLayers != null && stackOfActivationLayers.Count > 1)
			{
				stackOfActivationLayers.Pop();
				stackOfActivationLayers.Peek().ZoneActivationManager.Enabled = true;
			}
		}

		// store the last priority in each zone activation layer so that we can 
		// resume the last state when switching layers
		private sealed class ZoneActivationLayer
		{
			private const int ZONE_NAVIGATION_PRIORITY_INCREMENT = 100;

			/// <summary>
			/// Starts at 1, and each read of NextZoneNavigationPriority advances it by 100, giving
			/// 1, 101, 201; reading the property changes state.
			/// </summary>
			private int zoneNavigPriority = 1;

			internal ZoneActivationLayer(IZoneActivationManager zoneActivationManager)
			{
				zoneActivationManager.Enabled = true;
				ZoneActivationManager = zoneActivationManager;
			}

			internal IZoneActivationManager ZoneActivationManager
			{
				get;
				private set;
			}

			internal int NextZoneNavigationPriority
			{
				get
				{
					int retVal = zoneNavigPriority;
					zoneNavigPriority += ZONE_NAVIGATION_PRIORITY_INCREMENT;
					return retVal;
				}
			}
		}
	}
}
