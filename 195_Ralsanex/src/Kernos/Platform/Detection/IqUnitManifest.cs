/*
 * Describes one six-slot expansion unit by filling the inherited UnitManifest properties with
 * fixed values in the parameterless constructor. It stores nothing of its own. Its serialization
 * constructors and GetObjectData only forward to UnitManifest; the SerializationInfo overloads
 * first wrap their argument in a SerializationInfoWrapper.
 */
using System;
using System.Globalization;

namespace Ralsanex.Kernos.Platform.Detection
{
	[Serializable]
	internal class IqUnitManifest : UnitManifest
	{
		public IqUnitManifest()
		{
			this.Casing = ModuleCasing.Iq;
			DevelopmentPhase = DevelopmentPhase.Production;
			this.ModelName = "IQ-206";
			this.ModelNumber = 200;
			this.Name = "Six-Slot Expansion Unit";
			this.SlotCount = 6;
		}

		[CLSCompliant(false)]
		protected IqUnitManifest(ISerializationInfo info,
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
			// Unlike UnitManifest.ToString, the serial number is left out; e.g. address 3 with the
			// constructor's values gives "3 Name:IQ-206 Six-Slot Expansion Unit".
			return
				string.Format(
					CultureInfo.CurrentCulture,
                    "{0} Name:{1} {2}",
					Address,
					ModelName,
					Name);
		}

		protected IqUnitManifest(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: this((ISerializationInfo)new SerializationInfoWrapper(info), context)
		{}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			GetObjectData((ISerializationInfo)new SerializationInfoWrapper(info), context);
		}
	}
}
