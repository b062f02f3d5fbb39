using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Rfc.Instrument
{
	/// <summary>
	/// Summary description for Rfc2544BackToBackTestStatistic. This is just a wrapper
	/// class for the instrument COM object.
	/// </summary>
    public class Rfc2544BackToBackTestStatistic : Rfc2544TestStatistic, IRFC2544BackToBackTestStatistic
	{
        /// <summary>
        /// The COM object instance
        /// </summary>
        private readonly IRFC2544BackToBackTestStatistic comObject;

        /// <summary>
        /// Creator. 
        /// </summary>
        /// <param name="comObject">The COM object associated with this instance.</param>
        internal Rfc2544BackToBackTestStatistic(object comObject)
            : base(comObject)
        {
            // The direct cast throws if the object is not an IRFC2544BackToBackTestStatistic.
            this.comObject = (IRFC2544BackToBackTestStatistic) comObject;
        }

        /// <summary>
        /// Creator. 
        /// This is just a convenience function.
        /// </summary>
        /// <param name="comObject">The COM object associated with this instance.</param>
        internal Rfc2544BackToBackTestStatistic(IRFC2544BackToBackTestStatistic comObject)
            : base(comObject)
        {
            this.comObject = comObject;
        }

        /// <summary>
        /// GetInstance.
        /// </summary>
        /// <param name="factoryProvider">The IInterfaceFactoryProvider to use for object creation.</param>
        public static Rfc2544BackToBackTestStatistic GetInstance(Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider)
        {
            Rfc2544BackToBackTestStatistic obj = factoryProvider.InterfaceFactory.
                GetRfc2544BackToBackTestStatistic() as Rfc2544BackToBackTestStatistic;

            // Sets up an EventProxy for the object.
            return WrapBaseObjectInEventProxy(obj, factoryProvider.InterfaceFactory.Instrument);
        }

		#region IRFC2544BackToBackTestStatistic Members

		/// <summary>
		/// This is an explicit interface implementation, so StartTime is reachable only through an
		/// IRFC2544BackToBackTestStatistic reference.
		/// </summary>
		object IRFC2544BackToBackTestStatistic.StartTime
		{
			get { return comObject.StartTime; }
		}

		/// <summary>
		/// ElapsedTime is explicit too; it is not visible through a variable of the class type.
		/// </summary>
		int IRFC2544BackToBackTestStatistic.ElapsedTime
		{
			get { return comObject.ElapsedTime; }
		}

		#endregion
	}
}
