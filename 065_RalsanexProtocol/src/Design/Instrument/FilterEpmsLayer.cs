/*
 * Wraps an EEpmsLayer value as a filter object that compares by value: Equals, both operators and
 * GetHashCode look only at the stored layer. Each static property builds a new instance on every
 * read. Two reads of EpmsLayerE1 are therefore different references, yet they still compare equal
 * with == or Equals.
 */
using System;
using Ralsanex.Kernos.Core;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Design.Instrument
{
	public class FilterEpmsLayer
	{
		private EEpmsLayer m_epmsLayer;

		public FilterEpmsLayer(EEpmsLayer epmsLayer)
		{
			m_epmsLayer = epmsLayer;
		}

		/// <summary>
		/// Accepts any object. Returns true for a FilterEpmsLayer, or a subclass of it, that holds
		/// the same layer, and false for null or any other type.
		/// </summary>
		public override bool Equals(object rhs)
		{
			if (ReferenceEquals(this, rhs))
				return true;
			if (rhs == null)
				return false;
			if (!(rhs is FilterEpmsLayer))
				return false;

			return (m_epmsLayer == (rhs as FilterEpmsLayer).m_epmsLayer);
		}

		/// <summary>
		/// Handles nulls before calling Equals. Two nulls give true via ReferenceEquals, and
		/// exactly one null gives false, so local.Equals is never called on null.
		/// </summary>
		public static bool operator ==(FilterEpmsLayer local, FilterEpmsLayer remote)
		{
			if (ReferenceEquals(local, remote))
			{
				return true;
			}
			if ((object)local == null || (object)remote == null)
				return false;
			else
				return local.Equals(remote);
		}

		public static bool operator !=(FilterEpmsLayer local, FilterEpmsLayer remote)
		{
			return !(local == remote);
		}

		/// <summary>
		/// The hash depends on the layer alone, matching Equals, so equal filters land in the same
		/// dictionary bucket.
		/// </summary>
		public override int GetHashCode()
		{
			return m_epmsLayer.GetHashCode();
		}

		public EEpmsLayer EpmsLayer
		{
			get
			{
				return m_epmsLayer;
			}
		}


		public static FilterEpmsLayer EpmsLayerE1
		{
			get
			{
				return new FilterEpmsLayer(EEpmsLayer.E1Layer);
			}
		}


		public static FilterEpmsLayer EpmsLayerE2
		{
			get
			{
				return new FilterEpmsLayer(EEpmsLayer.E2Layer);
			}
		}


		public static FilterEpmsLayer EpmsLayerE3
		{
			get
			{
				return new FilterEpmsLayer(EEpmsLayer.E3Layer);
			}
		}


		public static FilterEpmsLayer EpmsLayerE4
		{
			get
			{
				return new FilterEpmsLayer(EEpmsLayer.E4Layer);
			}
		}


		public static FilterEpmsLayer EpmsLayerDs3
		{
			get
			{
				return new FilterEpmsLayer(EEpmsLayer.Ds3Layer);
			}
		}


		public static FilterEpmsLayer EpmsLayerDs1
		{
			get
			{
				return new FilterEpmsLayer(EEpmsLayer.Ds1Layer);
			}
		}


		public static FilterEpmsLayer EpmsLayerHop
		{
			get
			{
				return new FilterEpmsLayer(EEpmsLayer.HopLayer);
			}
		}


		public static FilterEpmsLayer EpmsLayerLop
		{
			get
			{
				return new FilterEpmsLayer(EEpmsLayer.LopLayer);
			}
		}


		public static FilterEpmsLayer EpmsLayerRs
		{
			get
			{
				return new FilterEpmsLayer(EEpmsLayer.RsEpmsLayer);
			}
		}


		public static FilterEpmsLayer EpmsLayerMs
		{
			get
			{
				return new FilterEpmsLayer(EEpmsLayer.MsEpmsLayer);
			}
		}


		public static FilterEpmsLayer EpmsLayerPattern
		{
			get
			{
				return new FilterEpmsLayer(EEpmsLayer.PatternLayer);
			}
		}
	}
}
