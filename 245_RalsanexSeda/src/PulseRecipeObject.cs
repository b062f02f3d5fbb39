using System;

namespace Ralsanex.Seda
{
	/// <summary>
	/// The multipulse recipe of an acquisition: a train of Pulse1Count pulses 1, then Pulse2Count
	/// bursts of Pulse2RepeatBurst pulses 2, each preceded by its prepulse and wait. Times in seconds.
	/// </summary>
	[Serializable]
	public class PulseRecipeObject : ICloneable
	{
		public int Pulse1Count { get; set; }

		public double Prepulse1Duration { get; set; }

		public double Prepulse1Wait { get; set; }

		public double Pulse1Duration { get; set; }

		public double Pulse1EffectiveDuration { get; set; }

		public double Pulse1RechargeTime { get; set; }

		public double Pulse1RepeatDuration { get; set; }

		public int Pulse2Count { get; set; }

		public int Pulse2RepeatBurst { get; set; }

		public double Prepulse2Duration { get; set; }

		public double Prepulse2Wait { get; set; }

		public double Pulse2Duration { get; set; }

		public double Pulse2EffectiveDuration { get; set; }

		public double Pulse2InBurstTime { get; set; }

		public double Pulse2RepeatDuration { get; set; }

		/// <summary>
		/// Time from the start of the first pulse to the end of the last one.
		/// </summary>
		public double TotalMultipulseTime { get; set; }

		public object Clone()
		{
			// Values only, so the shallow copy is a full copy.
			return MemberwiseClone();
		}

		public override string ToString()
		{
			return string.Format("Pulse1Count: {0}, Pulse1Duration: {1}, Pulse2Count: {2}, Pulse2RepeatBurst: {3}, Pulse2Duration: {4}",
				Pulse1Count, Pulse1Duration, Pulse2Count, Pulse2RepeatBurst, Pulse2Duration);
		}
	}
}
