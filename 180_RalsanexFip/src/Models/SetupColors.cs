/*
 * Stores the three colors used to show pass, fail and disaster states, with copy-based cloning and
 * serialization. Colors go through GetColor and SaveColor on the serialization info under the keys
 * "Pass", "Fail" and "Dis". The SerializationInfo entry points wrap their argument and forward to
 * the ISerializationInfo members.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Fip.Models
{
	[Serializable()]
	public class SetupColors : ISerializableInfo, ICloneable, ISerializable
	{

		private Color _passColor;
		public Color PassColor
		{
			get { return _passColor; }
			set { _passColor = value; }
		}

		private Color _failColor;
		public Color FailColor
		{
			get { return _failColor; }
			set { _failColor = value; }
		}

		private Color _disasterColor;

		public Color DisasterColor
		{
			get { return _disasterColor; }
			set { _disasterColor = value; }
		}

		/// <summary>
		/// All three colors start as the default Color value until they are set.
		/// </summary>
		public SetupColors()
		{}

		/// <summary>
		/// Color is a struct, so each assignment copies the value and the clone shares nothing with
		/// the original.
		/// </summary>
		protected SetupColors(SetupColors original)
		{
			_passColor = original.PassColor;
			_failColor = original.FailColor;
			_disasterColor = original.DisasterColor;
		}

		protected SetupColors(ISerializationInfo info, StreamingContext context)
		{
			_passColor = info.GetColor("Pass");
			_failColor = info.GetColor("Fail");
			_disasterColor = info.GetColor("Dis");
		}

		public void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			info.SaveColor("Pass", _passColor);
			info.SaveColor("Fail", _failColor);
			info.SaveColor("Dis", _disasterColor);
		}

		public object Clone()
		{
			return new SetupColors(this);
		}

		[System.Diagnostics.DebuggerNonUserCode()]
		protected SetupColors(SerializationInfo info, StreamingContext context) :
			this(new SerializationInfoWrapper(info), context)
		{ }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(new SerializationInfoWrapper(info), context);
		}
	}
}
