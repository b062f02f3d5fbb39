/*
 * Holds three boolean data items for a detection injection object: start, abort and detection
 * status. The constructor creates each item once. The readonly fields are never replaced
 * afterwards, so the public DbData properties and the explicit interface members always return the
 * same instances.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes
{
	[Serializable]
	public class DbSignalAutoDetectInjection : DbObject, IDbSignalAutoDetectInjection
	{
		/// <summary>
		/// Readonly, so any reference handed out through a property stays valid for the object's
		/// lifetime.
		/// </summary>
		private readonly DbData<bool> m_startDetectionOperation;
		private readonly DbData<bool> m_abortDetectionOperation;
		private readonly DbData<bool> m_detectionStatus;

		public DbSignalAutoDetectInjection()
		{
			m_startDetectionOperation = new DbData<bool>();
			m_abortDetectionOperation = new DbData<bool>();
			m_detectionStatus = new DbData<bool>();
		}

		public DbData<bool> StartDetectionOperation 
		{
			get { return m_startDetectionOperation; }
		}

		public DbData<bool> AbortDetectionOperation 
		{
			get { return m_abortDetectionOperation; }
		}

		public DbData<bool> DetectionStatus 
		{
			get { return m_detectionStatus; }
		}

		#region Implementation of IDbSignalAutoDetectInjection

		/// <summary>
		/// Exposes the same fields typed as IDbData&lt;bool&gt;, so callers using the interface
		/// share state with callers using the concrete properties.
		/// </summary>
		IDbData<bool> IDbSignalAutoDetectInjection.StartDetectionOperation 
		{
			get { return m_startDetectionOperation; }
		}

		IDbData<bool> IDbSignalAutoDetectInjection.AbortDetectionOperation 
		{
			get { return m_abortDetectionOperation; }
		}

		IDbData<bool> IDbSignalAutoDetectInjection.DetectionStatus 
		{
			get { return m_detectionStatus; }
		}

		#endregion
	}
}
