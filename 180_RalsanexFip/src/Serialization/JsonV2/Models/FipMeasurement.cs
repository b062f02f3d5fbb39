using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.Collections;
	using System.Collections.Generic;
	
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// Measurement stored for a Fip R probe
	/// </summary>
	[DataContract(Name = "FIP")]
	[Serializable]
	public class FipMeasurement : FipMeasurementBase 
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public FipMeasurement() 
		{
			// The constructor fixes the schema and type, so deserialized input that carries other
			// values overwrites them.
			this.Schema = "FIP-R-2.0";
			// TypeID is "FIP", which the base class uses to tell measurement kinds apart.
			this.Type = TypeID;
		}
		
		/// <summary>
		/// The array length must equal the fiber count: 1 for single-fiber probes, the ribbon count
		/// for multifiber probes.
		/// </summary>
		private Fiber[] _fibers;
		
		/// <summary>
		/// Result per each fiber
		/// For a single fiber probe it must have a size of 1.
		/// For multifiber probes it is the size of the fiber ribbon count.
		/// </summary>
		[DataMember(IsRequired = true)]
		public Fiber[] Fibers 
		{
			get { return _fibers; }
			set { _fibers = value; }
		}
		
		private TestConfiguration _testConfiguration;
		
		/// <summary>
		/// Test configuration
		/// </summary>
		[DataMember(IsRequired = true)]
		public TestConfiguration TestConfiguration 
		{
			get { return _testConfiguration; }
			set { _testConfiguration = value; }
		}
		
		private String _probeFirmwareVersion;
		
		/// <summary>
		/// Probe firmware version
		/// </summary>
		[DataMember(IsRequired = true)]
		public String ProbeFirmwareVersion 
		{
			get { return _probeFirmwareVersion; }
			set { _probeFirmwareVersion = value; }
		}
		
		private AnalysisAnalytics[] _analysisAnalytics;
		
		/// <summary>
		/// Analysis Overall
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public AnalysisAnalytics[] AnalysisAnalytics 
		{
			get { return _analysisAnalytics; }
			set { _analysisAnalytics = value; }
		}
		
		private Core.CableAssembly _detectedConnector;
		
		/// <summary>
		/// Cable Assembly
		/// A representation of the physical installation of a cable.
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public Core.CableAssembly DetectedConnector 
		{
			get { return _detectedConnector; }
			set { _detectedConnector = value; }
		}
		
		/// <summary>
		/// Optional and defaults to Verdict.None. Any failing fiber gives Fail, only all fibers
		/// passing gives Pass, and inconclusive results give Unknown.
		/// </summary>
		private Enums.Verdict _inspectionVerdict;
		
		/// <summary>
		/// InspectionVerdict
		/// A verdict derived by analyzing all the fibers. A failure for any fiber will give
		/// a Verdict.FAIL.
		/// 
		/// To have a verdict of Verdict.Pass all fibers must pass.
		/// 
		/// If any fiber is found to show inconclusive or bad results, the result is Verdict.Unknown.
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public Enums.Verdict InspectionVerdict 
		{
			get { return _inspectionVerdict; }
			set { _inspectionVerdict = value; }
		}
		
		private String _captureImage;
		
		/// <summary>
		/// CaptureImage
		/// Complete capture image
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public String CaptureImage 
		{
			get { return _captureImage; }
			set { _captureImage = value; }
		}
		
		private String _resultImage;
		
		/// <summary>
		/// ResultImage
		/// Complete image with detected imperfections
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public String ResultImage 
		{
			get { return _resultImage; }
			set { _resultImage = value; }
		}
		
		/// <summary>
		/// Optional; it may be null when no fiber centres were found within the connector limits.
		/// </summary>
		private IEnumerable<Coordinate> _fiberCoordinates;
		
		/// <summary>
		/// FiberCoordinates
		/// Coordinates for all center of the fibers within the connector spec limits
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public IEnumerable<Coordinate> FiberCoordinates 
		{
			get { return _fiberCoordinates; }
			set { _fiberCoordinates = value; }
		}
		
		/// <summary>
		/// Optional; a null or empty sequence means no diagnostics were produced.
		/// </summary>
		private IEnumerable<Diagnostic> _diagnostics;
		
		/// <summary>
		/// Additional information produced alongside the results
		/// by the fip when analyzing a specific device.
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public IEnumerable<Diagnostic> Diagnostics 
		{
			get { return _diagnostics; }
			set { _diagnostics = value; }
		}
	}
}
