/*
 * Platform manifest preset to the Dorlerex manufacturer. All other values and every serialized key
 * come from PlatformManifest, because the constructors and GetObjectData here only forward to the
 * base, the SerializationInfo overloads after wrapping their argument in a
 * SerializationInfoWrapper.
 */
using System;
using System.Globalization;

namespace Ralsanex.Kernos.Platform.Detection
{
	[Serializable]
	internal class IqsPlatformManifest : PlatformManifest
	{
		public IqsPlatformManifest()
		{
			this.Manufacturer = Platform.Manufacturer.Dorlerex;
		}

		[CLSCompliant(false)]
		protected IqsPlatformManifest(ISerializationInfo info,
									  System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{			
		}

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		public override string ToString()
		{
			// Leaves out Id and Manufacturer; e.g. ModelName "A1", Name "Unit" and SerialNumber
			// "42" give "Name:A1 Unit S/N:42".
			return
				string.Format(
					CultureInfo.CurrentCulture,
					"Name:{0} {1} S/N:{2}",
					ModelName,
					Name,
					SerialNumber);
		}

		protected IqsPlatformManifest(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this((ISerializationInfo)new SerializationInfoWrapper(info), context)
		{}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
		}
	}
}
