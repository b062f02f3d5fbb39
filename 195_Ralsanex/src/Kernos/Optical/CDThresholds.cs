using System;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Pass/fail limits for a chromatic dispersion measure, each enabled by its own flag, as the
	/// CD/PMD application sets them on a CDMeasure. Every key is required when reading.
	/// </summary>
	[Serializable]
	[ComVisible (true)]
	public class CDThresholds : ICloneable, ISerializableInfo, ISerializable
	{
		private string name = string.Empty;
		private bool coefficientEnabled;
		private double coefficient;
		private bool dispersionEnabled;
		private double dispersion;
		private bool maximumDispersionEnabled;
		private double maximumDispersion;
		private bool slopeLambdaZeroEnabled;
		private double slopeLambdaZero;
		private bool slopeCoefficientLambdaZeroEnabled;
		private double slopeCoefficientLambdaZero;

		public CDThresholds ()
		{}

		[CLSCompliant (false)]
		protected CDThresholds (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException ("info");
			}
			this.name = info.GetString ("name");
			this.coefficientEnabled = info.GetBoolean ("coefficientEnabled");
			this.coefficient = info.GetDouble ("coefficient");
			this.dispersionEnabled = info.GetBoolean ("dispersionEnabled");
			this.dispersion = info.GetDouble ("dispersion");
			this.maximumDispersionEnabled = info.GetBoolean ("maximumDispersionEnabled");
			this.maximumDispersion = info.GetDouble ("maximumDispersion");
			this.slopeLambdaZeroEnabled = info.GetBoolean ("slopeLambdaZeroEnabled");
			this.slopeLambdaZero = info.GetDouble ("slopeLambdaZero");
			this.slopeCoefficientLambdaZeroEnabled = info.GetBoolean ("slopeCoefficientLambdaZeroEnabled");
			this.slopeCoefficientLambdaZero = info.GetDouble ("slopeCoefficientLambdaZero");
		}

		[CLSCompliant (false)]
		public virtual void GetObjectData (ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException ("info");
			}
			info.AddValue ("name", this.name);
			info.AddValue ("coefficientEnabled", this.coefficientEnabled);
			info.AddValue ("coefficient", this.coefficient);
			info.AddValue ("dispersionEnabled", this.dispersionEnabled);
			info.AddValue ("dispersion", this.dispersion);
			info.AddValue ("maximumDispersionEnabled", this.maximumDispersionEnabled);
			info.AddValue ("maximumDispersion", this.maximumDispersion);
			info.AddValue ("slopeLambdaZeroEnabled", this.slopeLambdaZeroEnabled);
			info.AddValue ("slopeLambdaZero", this.slopeLambdaZero);
			info.AddValue ("slopeCoefficientLambdaZeroEnabled", this.slopeCoefficientLambdaZeroEnabled);
			info.AddValue ("slopeCoefficientLambdaZero", this.slopeCoefficientLambdaZero);
		}

		[return: MarshalAs (UnmanagedType.IDispatch)]
		public virtual object Clone ()
		{
			// All fields are strings or value types.
			return this.MemberwiseClone ();
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = string.IsNullOrEmpty (value) ? string.Empty : value; }
		}

		public bool CoefficientEnabled { get { return this.coefficientEnabled; } set { this.coefficientEnabled = value; } }

		public double Coefficient { get { return this.coefficient; } set { this.coefficient = value; } }

		public bool DispersionEnabled { get { return this.dispersionEnabled; } set { this.dispersionEnabled = value; } }

		public double Dispersion { get { return this.dispersion; } set { this.dispersion = value; } }

		public bool MaximumDispersionEnabled { get { return this.maximumDispersionEnabled; } set { this.maximumDispersionEnabled = value; } }

		public double MaximumDispersion { get { return this.maximumDispersion; } set { this.maximumDispersion = value; } }

		public bool SlopeLambdaZeroEnabled { get { return this.slopeLambdaZeroEnabled; } set { this.slopeLambdaZeroEnabled = value; } }

		public double SlopeLambdaZero { get { return this.slopeLambdaZero; } set { this.slopeLambdaZero = value; } }

		public bool SlopeCoefficientLambdaZeroEnabled { get { return this.slopeCoefficientLambdaZeroEnabled; } set { this.slopeCoefficientLambdaZeroEnabled = value; } }

		public double SlopeCoefficientLambdaZero { get { return this.slopeCoefficientLambdaZero; } set { this.slopeCoefficientLambdaZero = value; } }

		#region serialization, deprecated

		protected CDThresholds (SerializationInfo info, StreamingContext context)
			: this (new SerializationInfoWrapper (info), context)
		{}

		[SecurityPermission (SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData (SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData (new SerializationInfoWrapper (info), context);
		}
		#endregion
	}
}
