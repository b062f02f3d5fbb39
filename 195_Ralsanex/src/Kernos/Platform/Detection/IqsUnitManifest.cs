/*
 * Unit manifest preset for the Iqs casing with a fixed model number and the Production phase. It
 * stores nothing beyond UnitManifest, and its serialization constructors and GetObjectData only
 * forward to the base, the SerializationInfo overloads after wrapping their argument in a
 * SerializationInfoWrapper.
 */
using System;
using System.Globalization;

namespace Ralsanex.Kernos.Platform.Detection
{
	[Serializable]
	internal class IqsUnitManifest : UnitManifest
	{
		public IqsUnitManifest()
		{
			// Name, ModelName and SlotCount are not set here, so they keep UnitManifest's defaults
			// (empty strings and 0) until a caller assigns them.
			this.Casing = ModuleCasing.Iqs;
			this.ModelNumber = 500;
			this.DevelopmentPhase = DevelopmentPhase.Production;
		}

		[CLSCompliant(false)]
		protected IqsUnitManifest(ISerializationInfo info,
								  System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{}

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		public override string ToString()
		{
			return
				string.Format(
					CultureInfo.CurrentCulture,
					"{0} Name:{1} {2} S/N:{3}",
					Address,
					ModelName,
					Name,
					SerialNumber);
		}

		protected IqsUnitManifest(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this((ISerializationInfo)new SerializationInfoWrapper(info), context)
		{}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
		}
	}
}
