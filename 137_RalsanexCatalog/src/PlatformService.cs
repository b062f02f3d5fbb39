/*
 * Detects the device model once, maps it to a platform object, and hands out LED wrappers and a
 * power-notification source, each built on first use. ModelName asks the identification client and
 * falls back to a PC label on any error. Platform reads ModelName and caches the matching
 * platform. GetLed checks Platform.HasLeds before building the shared LED object, which Dispose
 * releases.
 */
using System;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Catalog {

	internal class PlatformService : IPlatformService, ILedService, IDisposable {
		private bool disposed = false;
		/// <summary>
		/// Passed to every platform constructor; the constructor replaces it with the VendorName
		/// setting when that setting is valid.
		/// </summary>
		private readonly string vendorName = "DORLEREX";

		/// <summary>
		/// Cache for the detected short model name; while it is null or empty, detection runs again
		/// on the next read.
		/// </summary>
		private string modelName = null;
        private Ralsanex.Kernos.Platform.Led platformLeds = null;
        private IPlatform platform = null;
        private PowerNotification powerNotif = null;
        private readonly bool noKeypadNavig = false;
        private readonly bool supportsKeypadNavigOnPC = false;

		internal PlatformService(ComponentSettings settings) {
			if (null != settings) {
				if (settings.String.IsValid("VendorName")) {
					this.vendorName = settings.String["VendorName"];
				}

				this.noKeypadNavig = false;
				this.supportsKeypadNavigOnPC = false;
			}
		}

		~PlatformService() {
			if (!this.disposed) {
				this.Dispose();
			}
		}

		#region IPlatformService Membres

		string IPlatformService.ModelName {
			get {
				// After a failure "PC PLATFORM" is stored, so detection is not tried again and
				// Platform takes the PC branch.
				if((null == this.modelName) || (0 == this.modelName.Length)) {
					try {
						Ralsanex.Platform.Definitions.Detection.IIdentification idService = null;

						try {
							idService = Ralsanex.Platform.ClientFactory.Create<Ralsanex.Platform.Definitions.Detection.IIdentification>();
							this.modelName = ((Ralsanex.Platform.Definitions.Detection.EquipmentManifest)idService.GetPlatformManifest()).ShortModel;
						}
						finally {
							// The identification client is disposed in this finally block even
							// when GetPlatformManifest or the cast throws, before the outer catch
							// stores the fallback.
							IDisposable iDisposableService = idService as IDisposable;
							if (null != iDisposableService) {
								iDisposableService.Dispose();
							}
						}
					}
					catch (Exception) {
						this.modelName = "PC PLATFORM";
					}
				}

				return this.modelName;
			}
		}

		IPlatform IPlatformService.Platform {
			get {
				if (null == this.platform) {
					string model = ((IPlatformService)this).ModelName;
					// Names are compared ignoring case. The first seven tests need an exact match,
					// so "FTB-1" does not catch "FTB-1v2". The last three match by prefix, so
					// "FTB-1v2 Pro" must come before "FTB-1v2": for "ftb-1v2 pro x" the first
					// prefix test wins and the display name is "FTB-1v2 Pro".
					if (model.Equals("FTB-1", StringComparison.OrdinalIgnoreCase)) {
						this.platform = new PlatformFtb1(this.vendorName, PlatformModel.Ftb1, "FTB-1");
					}
					else if (model.Equals("MAX-700", StringComparison.OrdinalIgnoreCase)) {
						this.platform = new PlatformFtb1(this.vendorName, PlatformModel.Max700, "MAX-700");
					}
					else if (model.Equals("FTB-500", StringComparison.OrdinalIgnoreCase)) {
						this.platform = new PlatformFtb500(this.vendorName);
					}
					else if (model.Equals("FTB-2", StringComparison.OrdinalIgnoreCase)) {
						this.platform = new PlatformFtb2(this.vendorName, PlatformModel.Ftb2, "FTB-2");
					}
					else if (model.Equals("FTB-2 PRO", StringComparison.OrdinalIgnoreCase)) {
						this.platform = new PlatformFtb2(this.vendorName, PlatformModel.Ftb2, "FTB-2 Pro");
					}
					else if (model.Equals("FTB-4", StringComparison.OrdinalIgnoreCase)) {
						this.platform = new PlatformFtb4(this.vendorName, PlatformModel.Ftb4, "FTB-4");
					}
					else if (model.Equals("FTB-4 PRO", StringComparison.OrdinalIgnoreCase)) {
						this.platform = new PlatformFtb4(this.vendorName, PlatformModel.Ftb4, "FTB-4 Pro");
					}
                    else if (model.StartsWith("FTB-1v2 Pro", StringComparison.OrdinalIgnoreCase)) {
                        this.platform = new PlatformFtb1v2(this.vendorName, PlatformModel.Ftb1v2, "FTB-1v2 Pro");
                    }
                    else if (model.StartsWith("FTB-1v2", StringComparison.OrdinalIgnoreCase)) {
                        this.platform = new PlatformFtb1v2(this.vendorName, PlatformModel.Ftb1v2, "FTB-1v2");
                    }
                    else if (model.StartsWith("LTB-8", StringComparison.OrdinalIgnoreCase)) {
                        this.platform = new PlatformLtb8(this.vendorName, PlatformModel.Ltb8, "LTB-8");
                    }
                    else {
						// Any name not matched above, including the "PC PLATFORM" fallback, gives
						// the PC platform.
						this.platform = new PlatformPc(this.vendorName, this.supportsKeypadNavigOnPC);
					}

					PlatformFtb1 platformV1 = this.platform as PlatformFtb1;
					if ((null != platformV1) && noKeypadNavig) {
						platformV1.SupportsKeypadNavigation = false;
					}
				}

				return this.platform;
			}
		}
		
		PowerNotification IPlatformService.PowerNotification {
			get {
				// Created once and returned on every later read, so handlers added and removed
				// through it reach the same instance.
				if (null == this.powerNotif) {
					this.powerNotif = new PowerNotification();
				}
				return this.powerNotif;
			}
		}

		#endregion

		#region ILedService Membres

		Led ILedService.GetLed(LedId ledId) {
			// Returns null rather than throwing when the platform has no LEDs, so callers must
			// check the result.
			if (((IPlatformService)this).Platform.HasLeds) {
				// One platform LED object is shared by every wrapper this method returns.
				if(null == this.platformLeds) {
					this.platformLeds = new Ralsanex.Kernos.Platform.Led();
				}

				switch (ledId) {
					case LedId.A1Alarm:
						return new Led(ledId, this.platformLeds.A1Alarm);
					case LedId.A2Running:
						return new Led(ledId, this.platformLeds.A2Running);
					case LedId.A3Injection:
						return new Led(ledId, this.platformLeds.A3Injection);
					case LedId.Alarm:
						return new Led(ledId, this.platformLeds.Alarm);
					case LedId.History:
						return new Led(ledId, this.platformLeds.History);
					case LedId.PassFail:
						return new Led(ledId, this.platformLeds.PassFail);
					default:
						// Only the six listed ids are mapped; any other value throws.
						throw new ArgumentOutOfRangeException("ledId");
				}
			}
			else {
				return null;
			}
		}

		#endregion

		#region IDisposable Membres

		public void Dispose() {
			if (!this.disposed) {
				this.disposed = true;

				if (null != this.platformLeds) {
					this.platformLeds.Dispose();
					this.platformLeds = null;
				}
			}
		}

		#endregion
	}
}
