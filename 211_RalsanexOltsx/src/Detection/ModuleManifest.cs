/*
 * Describes a detected optical loss test module: maker and model strings, an optional power meter
 * section, its light sources and an ORL flag, on top of the shared platform manifest. Fields
 * round-trip through GetObjectData and the protected deserialization constructor under matching
 * keys, and cloning deep-copies the power meter and source list. The fiber-mode queries walk the
 * source list, and ValidateOptions uses them to drop the quad option unless the sources cover both
 * single-mode and multi-mode fiber.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Oltsx.Detection
{
	[Serializable]
	[XmlType(TypeName = "OltsModuleManifest")]
	public class ModuleManifest : Kernos.Platform.Detection.ModuleManifest
	{
		private string manufacturer;
		private string modelShortName;
		private PowerMeter.Manifest.Section powerMeter;
		private SourceManifestCollection sources;
		private bool orlSupported;

		public ModuleManifest()
		{
			this.InstrumentAssemblyName = "Ralsanex.Oltsx.Instrument";
			this.InstrumentClassName = "Ralsanex.Oltsx.Instrument.OltsInstrument";
			this.Description = "Optical Loss Test Set";
			this.Icon = Ralsanex.Oltsx.Properties.Resources.ModuleIcon;
			this.sources = new SourceManifestCollection();
		}

		/// <summary>
		/// Reads fields in the order GetObjectData writes them. If a key is missing, the exception
		/// ends the block, so that field and every one after it keep their defaults. For example, a
		/// stream without "powerMeter" also leaves sources and orlSupported unread.
		/// </summary>
		[CLSCompliant(false)]
		protected ModuleManifest(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			if (info == null) throw new ArgumentNullException("info");

			try
			{
				this.manufacturer = info.GetString("manufacturer");
				this.modelShortName = info.GetString("modelShortName");
				this.powerMeter = (PowerMeter.Manifest.Section)info.GetValue("powerMeter", typeof(PowerMeter.Manifest.Section));
				this.sources = (SourceManifestCollection)info.GetValue("sources", typeof(SourceManifestCollection));
				this.orlSupported = info.GetBoolean("orlSupported");
			}
			catch (System.Runtime.Serialization.SerializationException)
			{
			}

			// Restores an empty list when "sources" was absent or null, so the source queries
			// below can iterate it.
			if (this.sources == null) this.sources = new SourceManifestCollection();
		}

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (info == null) throw new ArgumentNullException("info");

			base.GetObjectData(info, context);
			info.AddValue("manufacturer", this.manufacturer);
			info.AddValue("modelShortName", this.modelShortName);
			info.AddValue("powerMeter", this.powerMeter);
			info.AddValue("sources", this.sources);
			info.AddValue("orlSupported", this.orlSupported);
		}

		/// <summary>
		/// The power meter and the sources collection are deep-copied here, so a clone can add or
		/// remove sources without changing the original.
		/// </summary>
		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers();

			if (this.powerMeter != null)
			{
				this.powerMeter = (PowerMeter.Manifest.Section)this.powerMeter.Clone();
			}

			if (this.sources != null)
			{
				this.sources = (SourceManifestCollection)this.sources.Clone();
			}
		}

		public string Manufacturer
		{
			get
			{
				return this.manufacturer;
			}
			set
			{
				this.manufacturer = value;
			}
		}

		public string ModelShortName
		{
			get
			{
				return this.modelShortName;
			}
			set
			{
				this.modelShortName = value;
			}
		}

		public PowerMeter.Manifest.Section PowerMeter
		{
			get
			{
				return this.powerMeter;
			}
			set
			{
				this.powerMeter = value;
			}
		}

		public SourceManifestCollection Sources
		{
			get
			{
				return this.sources;
			}
			set
			{
				// The list must stay non-null because IsMultiModePresent and IsSingleModePresent
				// enumerate it without a check.
				if (value == null) throw new ArgumentNullException();

				this.sources = value;
			}
		}

		public bool OrlSupported
		{
			get
			{
				return this.orlSupported;
			}
			set
			{
				this.orlSupported = value;
			}
		}

		public bool IsPowerMeterPresent
		{
			get
			{
				return this.powerMeter != null;
			}
		}

		/// <summary>
		/// True as soon as one source's fiber types report multi-mode; an empty source list gives
		/// false.
		/// </summary>
		public bool IsMultiModePresent
		{
			get
			{
				foreach (SourceManifest sourcemanifest in this.sources)
				{
					if (sourcemanifest.FiberTypes.IsMultiMode())
					{
						return true;
					}
				}
				return false;
				
			}
		}

		public bool IsSingleModePresent
		{
			get
			{
				foreach (SourceManifest sourcemanifest in this.sources)
				{
					if (sourcemanifest.FiberTypes.IsSingleMode())
					{
						return true;
					}
				}
				return false;

			}
		}

		/// <summary>
		/// Needs both fiber families among the sources, e.g. one single-mode source at 1310 nm plus
		/// one multi-mode source at 850 nm; either kind alone gives false.
		/// </summary>
		public bool IsQuad
		{
			get
			{
				return this.IsSingleModePresent && this.IsMultiModePresent;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ValidateOptions()
		{
			if (!this.IsQuad)
			{
				// The index only advances when nothing was removed, because RemoveAt shifts the
				// next entry into the current slot; advancing anyway would skip a quad option that
				// directly follows another.
				for (int index = 0; index < this.OptionsInformation.Options.Count;)
				{
					if (this.OptionsInformation.Options[index] is QuadOption)
					{
						//remove the quad option if the configuration is not quad.
						this.OptionsInformation.Options.RemoveAt(index);
					}
					else
					{
						index++;
					}
				}
			}
		}	
	}
}
