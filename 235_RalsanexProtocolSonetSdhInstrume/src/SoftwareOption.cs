using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// An automation enabled wrapper around a software option COM object
	/// </summary>
    [Serializable]
	public class SoftwareOption : MarshalByRefObject , ComSoftwareOption
	{
		#region Fields

		/// <summary>
		/// Holds the live COM reference and reads every property through it; nothing here releases
		/// it. As a MarshalByRefObject, it reaches remote clients as a proxy.
		/// </summary>
		private ISoftwareOption comObject;

		#endregion

		#region Static Wrapper Method

		/// <summary>
		/// Allows the parent object to wrap a property that returns
		/// a COM object and still have extended services through the SDK 
		/// </summary>
		/// <returns>An instance of this class</returns>
		internal static SoftwareOption GetWrapper(ISoftwareOption comObject)
		{
			return new SoftwareOption(comObject);
		}

		#endregion

		#region Object Constructor

		/// <summary>
		/// Called to wrap the COM object that is only accessed as a property
		/// from another object. 
		/// </summary>
		internal SoftwareOption(ISoftwareOption comObject) : base()
		{
			this.comObject = comObject;
		}

		#endregion

		#region Embedded Data Helper Fields

		internal static readonly object comDataWrapperKey = new object();

		#endregion

		#region ISoftwareOption Members

        public string Name
        {
            get { return comObject.Name; }
        }

        public string Category
        {
            get { return comObject.Category; }
        }

        public bool State
        {
            get { return comObject.State; }
		}
		#endregion
	}
}
