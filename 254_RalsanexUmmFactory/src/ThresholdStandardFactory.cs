/*
 * Hands out threshold standards and groups through one shared instance. Each method throws
 * ArgumentNullException for a null argument and otherwise returns null.
 */
using System;
using Ralsanex.Umm.Standard;

namespace Ralsanex.Umm.Factory
{
	public class ThresholdStandardFactory
	{
		private static ThresholdStandardFactory INSTANCE = new ThresholdStandardFactory();
		/// <summary>
		/// A static property on a private-constructor class, so the single shared instance can be
		/// reached without an existing instance.
		/// </summary>
		public static ThresholdStandardFactory Instance
		{
			get { return INSTANCE; }
		}

		private ThresholdStandardFactory()
		{
		}

		public IThresholdStandard GetThresholdStandard(string pId)
		{
			if (pId == null) {
				throw new ArgumentNullException("pId");
			}
			return null;
		}

		public IThresholdGroup GetCablingThresholdStandard(string pId)
		{
			if (pId == null) {
				throw new ArgumentNullException("pId");
			}
			return null;
		}

		public IThresholdGroup GetNetworkThresholdStandard(string pId)
		{
			if (pId == null) {
				throw new ArgumentNullException("pId");
			}
			return null;
		}

		public IThresholdGroup GetPnpThresholdStandard(string pId)
		{
			if (pId == null) {
				throw new ArgumentNullException("pId");
			}
			return null;
		}

		public IThresholdGroup Copy(IThresholdGroup pGroup)
		{
			if (pGroup == null) {
				throw new ArgumentNullException("pGroup");
			}
			return null;
		}
	}
}
