/*
 * Models a transfer function as a sum of weighted first-order low-pass poles applied to a sampled
 * trace. The poles are serialized under the key "poles", deep-copied by Clone, and cannot be set
 * to null.
 */
namespace Ralsanex.Otdr.Simulation
{
	using Ralsanex.Kernos;
	using Ralsanex.Otdr.SignalProcessing;
	using System;
	using System.Runtime.Serialization;

	[Serializable]
	public class TransferFunctionModel : ICloneable, ISerializableInfo
	{
		public TransferFunctionModel()
		{
			this.poles = new PoleCollection();
		}

		[CLSCompliant(false)]
		protected TransferFunctionModel(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			this.poles = (PoleCollection)info.GetValue("poles", typeof(PoleCollection));
		}

		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}
			info.AddValue("poles", this.poles);
		}

		public virtual object Clone()
		{
			TransferFunctionModel transferFunctionModel = (TransferFunctionModel)base.MemberwiseClone();
			transferFunctionModel.CloneReferenceMembers();
			return transferFunctionModel;
		}

		protected virtual void CloneReferenceMembers()
		{
			if (this.poles != null)
			{
				this.poles = (PoleCollection)this.poles.Clone();
			}
		}

		public PoleCollection Poles
		{
			get
			{
				return this.poles;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}
				this.poles = value;
			}
		}

		/// <summary>
		/// Each pole becomes a one-pole filter with a = exp(-dt/rc), where rc = 1/(2πf),
		/// denominator [1, -a] and numerator [w(1-a)]. For example, 1 MHz at 10 ns steps gives a ≈
		/// 0.939. All pole outputs are summed; a single pole's output is returned directly, and
		/// with no poles an all-zero array of the trace length is returned.
		/// </summary>
		public virtual double[] ApplyResponse(double[] trace, double timeResolution)
		{
			double[] response = new double[trace.Length];
			int count = this.poles.Count;
			for (int i = 0; i < count; i++)
			{
				double rc = 1.0 / (6.283185307179586 * this.poles[i].Frequency);
				double[] denominator = new double[]
				{
					1.0,
					0.0 - Math.Exp(0.0 - timeResolution / rc)
				};
				double[] numerator = new double[]
				{
					(1.0 + denominator[1]) * this.poles[i].Weight
				};
				if (count == 1)
				{
					response = DspTools.ApplyFilter(numerator, denominator, trace);
					break;
				}
				double[] poleResponse = DspTools.ApplyFilter(numerator, denominator, trace);
				for (int j = 0; j < response.Length; j++)
				{
					response[j] += poleResponse[j];
				}
			}
			return response;
		}

		private PoleCollection poles;
	}
}
