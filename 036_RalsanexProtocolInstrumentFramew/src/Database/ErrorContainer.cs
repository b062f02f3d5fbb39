/*
 * A plain serializable holder for one error counter. It stores history and current alarm states, a
 * count, a second value and a rate. Each of these is a property backed by a field, with no checks
 * on what is set.
 */
using System;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
	[Serializable]
	public class ErrorContainer : IErrorContainer
	{
		private AlarmState m_history;
		private AlarmState m_current;
		/// <summary>
		/// Unsigned 64-bit count, so it cannot go negative.
		/// </summary>
		private UInt64 m_count;
		private UInt32 m_second;
		private Double m_rate;

		/// <summary>
		/// Leaves every field at its default: a zero count, second and rate, and the default
		/// AlarmState values.
		/// </summary>
		public ErrorContainer()
		{

		}

		public AlarmState History
		{
			get { return this.m_history; }
			set { this.m_history = value; }
		}

		public AlarmState Current
		{
			get { return this.m_current; }
			set { this.m_current = value; }
		}

		public UInt64 Count
		{
			get { return this.m_count; }
			set { this.m_count = value; }
		}

		public UInt32 Second
		{
			get { return this.m_second; }
			set { this.m_second = value; }
		}

		public Double Rate
		{
			get { return this.m_rate; }
			set { this.m_rate = value; }
		}
	}
}
