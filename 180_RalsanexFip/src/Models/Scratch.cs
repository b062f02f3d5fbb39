/*
 * Adds a length and a width to the Imperfection base, and extends its copy, clone and
 * serialization paths. Each path calls the base first for the inherited fields, then handles the
 * two doubles, stored under "ln" and "wd".
 */
using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
	[Serializable]
	public class Scratch : Imperfection, ISerializable
	{

		private double _length;
		public double Length
		{
			get { return _length; }
			set { _length = value; }
		}

		private double _width;
		public double Width
		{
			get { return _width; }
			set { _width = value; }
		}
		

		public Scratch ()
		{}

		protected Scratch(Scratch original) : base(original)
		{
			_length = original.Length;
			_width = original.Width;
		}

		protected Scratch (ISerializationInfo info, StreamingContext context) : base (info, context)
		{
			_length = info.GetDouble("ln");
			_width = info.GetDouble("wd");
		}

		public override void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			base.GetObjectData (info, context);
			info.AddValue("ln", _length);
			info.AddValue("wd", _width);
		}

		/// <summary>
		/// Overrides the base Clone so that cloning through an Imperfection reference still returns
		/// a Scratch carrying both dimensions.
		/// </summary>
		public override object Clone ()
		{
			return new Scratch(this);
		}

		[System.Diagnostics.DebuggerNonUserCode]
		protected Scratch(SerializationInfo info, StreamingContext context):
			this(new SerializationInfoWrapper(info), context)
		{
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
