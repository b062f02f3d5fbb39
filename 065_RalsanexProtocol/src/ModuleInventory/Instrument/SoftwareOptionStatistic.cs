/*
 * Wraps an interop software option statistic: the COM object goes to BaseObject and is also kept
 * typed for SoftwareOptionList, which builds a new managed list around the COM list on every read.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

// Ignore missing XML comments
#pragma warning disable 1591

namespace Ralsanex.Protocol.ModuleInventory.Instrument
{
	public class SoftwareOptionStatistic : BaseObject, ISoftwareOptionStatistic
	{
		private readonly ISoftwareOptionStatistic comObject;

		#region Constructors
		internal SoftwareOptionStatistic(object comObject)
			: base((IBaseObject)(ISoftwareOptionStatistic)comObject)
		{
			this.comObject = (ISoftwareOptionStatistic)comObject;
		}

		internal SoftwareOptionStatistic(ISoftwareOptionStatistic comObject)
			: base((IBaseObject)comObject)
		{
			this.comObject = comObject;
		}
		#endregion

		public static SoftwareOptionStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			// The as cast gives null instead of throwing if the factory returns another type, and
			// that null is passed on to the proxy wrapper.
			SoftwareOptionStatistic so = factoryProvider.InterfaceFactory.GetSoftwareOptionStatistic() as SoftwareOptionStatistic;
			return WrapBaseObjectInEventProxy<SoftwareOptionStatistic>(so, factoryProvider.InterfaceFactory.Instrument);
		}

		#region ISoftwareOptionStatistic Implementation
		public ComSoftwareOptionList SoftwareOptionList
		{
			get
			{
				return new SoftwareOptionList((ISoftwareOptionList)this.comObject.SoftwareOptionList);
			}
		}
		#endregion
	}
}
