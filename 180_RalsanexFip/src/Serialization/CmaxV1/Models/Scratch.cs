/*
 * Reads a scratch's length, width and point coordinates from serialized CmaxV1 data and copies
 * them into a new Fip model Scratch. Both constructors end in the ISerializationInfo one. Writing
 * back is not supported: both GetObjectData overloads end in NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using P = Ralsanex.Fip.Models;

namespace Ralsanex.Fip.Serialization.CmaxV1.Models
{
	[Serializable]
	internal class Scratch : ISerializableInfo, ISerializable
	{
		public double Length { get; set; }
		public double Width { get; set; }

		public IEnumerable<System.Drawing.Point> Coordinates { get; set; }
		
		protected Scratch(ISerializationInfo info, StreamingContext context)
		{
			this.Coordinates = info.GetList<System.Drawing.Point>("coordinates");
			this.Length = info.TryGet<double>("length");
			this.Width = info.TryGet<double>("width");
		}

		public void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Coordinates must be non-null here, since the loop enumerates it. Each point is added, in
		/// order, to result.Coordinates.
		/// </summary>
		public P.Scratch Convert()
		{
			var result = new P.Scratch() { Length = this.Length, Width = this.Width };
			foreach(var point in this.Coordinates)
			{
				result.Coordinates.Add(point);
			}
			return result;
		}

		protected Scratch(SerializationInfo info, StreamingContext context) : this(new SerializationInfoWrapper(info), context) { }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
