/*
 * Builds a platform description from the manifest returned by the identification service, or from
 * a PC fallback manifest when that lookup fails; FromHardwareModel then picks the subclass from
 * the manifest's short model. Each instance keeps the manifest, a fixed hardware model and an
 * overridable software model whose display name is recomputed on change. Subscribing to Suspend or
 * ResumeAutomatic lazily creates one PowerNotification whose callback raises those events, and
 * Dispose releases it.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Platform;
using Ralsanex.Platform.Definitions;
using Ralsanex.Platform.Definitions.Detection;
using Ralsanex.Platform.Definitions.Device;

namespace Ralsanex.Kernos.AppModel
{
	[SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces",
		Justification = "Namespace for this type is accurate.")]
	public abstract class Platform : IDisposable
	{
		protected PlatformManifest _manifest;
		private readonly PlatformModel _hardwareModel;
		/// <summary>
		/// Starts equal to the hardware model; _displayName is always derived from this value.
		/// </summary>
		private PlatformModel _softwareModel;
		private string _displayName;
		/// <summary>
		/// Created on first event subscription and kept until Dispose, even if every handler is
		/// later removed.
		/// </summary>
		private PowerNotification _powerNotification;
		private EventHandler _suspend;
		private EventHandler _resumeAuto;

		internal const string ModelNamePC = "PC PLATFORM";
		internal const string ModelDisplayNamePC = "PC";
		internal const string ModelDisplayNameFtb200v2 = "FTB-200 v2";
		internal const string ModelNameFtb1v2 = "FTB-1v2";

		internal const string ModelNameFtb1v2Pro = "FTB-1v2 Pro";

		internal const string ModelNameLtb1 = "LTB-1";
		internal const string ModelNameLtb8 = "LTB-8";

		private static bool? s_isWin8;

		/// <summary>
		/// Any exception from creating the client or reading the manifest yields a fallback
		/// manifest, and the finally block still disposes a client that was created.
		/// </summary>
		private static PlatformManifest GetManifest()
		{
			PlatformManifest result;
			IIdentification client = null;
			try
			{
				client = ClientFactory.Create<IIdentification>();
				result = client.GetPlatformManifest();
				return result;
			}
			catch
			{
				// ShortModel is left unset here, so FromHardwareModel decides from its default
				// value.
				result = new PlatformManifest
					{
						OfficialModel = ModelNamePC,
						SerialNumber = string.Empty
					};
				return result;
			}
			finally
			{
				IDisposable disposable = client as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
		}

		/// <summary>
		/// The software model starts as the hardware model, so DisplayName matches the hardware
		/// until SoftwareModel is set.
		/// </summary>
		protected Platform(PlatformManifest manifest, PlatformModel hardwareModel)
		{
			_manifest = manifest;
			_hardwareModel = hardwareModel;
			_softwareModel = hardwareModel;

			_displayName = _softwareModel.ToModelDisplayName();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Nulling the field lets a later subscription create a fresh listener.
		/// </summary>
		protected virtual void Dispose(bool dispose)
		{
			if (dispose && _powerNotification != null)
			{
				_powerNotification.Dispose();
				_powerNotification = null;
			}
		}

		public event EventHandler Suspend
		{
			add
			{
				// Repeated subscriptions reuse the same listener instance.
				CreatePowerNotification();
				_suspend += value;
			}
			remove { _suspend -= value; }
		}

		public event EventHandler ResumeAutomatic
		{
			add
			{
				CreatePowerNotification();
				_resumeAuto += value;
			}
			remove { _resumeAuto -= value; }
		}

		public int Id { get { return _manifest.FamilyIdentifier; } }

		public PlatformModel HardwareModel { get { return _hardwareModel; } }

		public PlatformModel SoftwareModel
		{
			get { return _softwareModel; }
			set
			{
				// Assigning the current model is a no-op, so the display name is recomputed only
				// on an actual change.
				if (value != _softwareModel)
				{
					_softwareModel = value;
					_displayName = _softwareModel.ToModelDisplayName();
				}
			}
		}

		public string ModelName { get { return _manifest.OfficialModel; } }
		public string Name { get { return _manifest.ShortModel; } }

		public string DisplayName
		{
			get { return _displayName; }
		}

		public virtual bool IsFtb2Family { get { return false; } }
		public virtual bool IsFtbx { get { return false; } }
		public virtual bool IsPc { get { return false; } }

		public string SerialNumber { get { return _manifest.SerialNumber; } }
		public virtual int SlotCount { get { return _manifest.NumberOfSlots; } }

		public virtual bool HasLeds { get { return false; } }

		public virtual bool VirtualKeyboardRequired { get { return true; } }

		private void CreatePowerNotification()
		{
			if (_powerNotification == null)
			{
				_powerNotification = new PowerNotification(PowerNotificationTypes.Power | PowerNotificationTypes.Resume,
					PowerEventTarget);
			}
		}

		private bool PowerEventTarget(PowerBroadcastStatus status)
		{
			switch (status)
			{
				case PowerBroadcastStatus.Suspend:
					// Copying the delegate first means a handler removed on another thread between
					// the check and the call cannot cause a null invocation.
					EventHandler suspend = _suspend;
					if (suspend != null)
					{
						suspend(this, EventArgs.Empty);
					}
					break;
				case PowerBroadcastStatus.ResumeAutomatic:
					EventHandler resumeAuto = _resumeAuto;
					if (resumeAuto != null)
					{
						resumeAuto(this, EventArgs.Empty);
					}
					break;
			}
			// Returns true for every status, including those that raise no event.
			return true;
		}

		public static Platform FromHardwareModel()
		{
			// Each call fetches a new manifest and returns a new instance.
			PlatformManifest manifest = GetManifest();

			// Detect hardware
			string manifestModel = manifest.ShortModel;
			PlatformModel pm = PlatformModel.Pc.FromModelName(manifestModel);
			switch (pm)
			{
				case PlatformModel.Ftb200V2:
				case PlatformModel.Ftb400v2:
				case PlatformModel.Ftb800v2:
				case PlatformModel.Ftb1600v2:
					return new PlatformFtb2(manifest, pm);
				case PlatformModel.Ftb1V2:
				case PlatformModel.Ftb1V2Pro:
				case PlatformModel.Ltb1:
					return new PlatformFtb1v2(manifest, pm);
				// Any model not listed above becomes a PlatformPc, keeping that model unchanged.
				default:
					return new PlatformPc(manifest, pm);
			}
		}

		public static bool IsWin8
		{
			get
			{
				if (!s_isWin8.HasValue)
				{
					var version = Environment.OSVersion.Version;
					var major = version.Major;
					var minor = version.Minor;
					// Only Windows 6.x with a minor above 1 counts: 6.2 and 6.3 give true, 6.1
					// gives false, and 10.0 gives false because the major is not 6.
					s_isWin8 = (major == 6) && minor > 1;
				}
				return s_isWin8.Value;
			}
		}
	}
}
