/*
 * Declares the COM interfaces through which the converter reads and writes OTDR measurement data
 * held by a COM server: a root data object holding fiber collections, with fibers, events, fiber
 * sections, thresholds and module details below it. None of these types has a body. The runtime
 * binds each one to the server's objects by its GUID, so every GUID must match the server's
 * definition. For vtable-based interfaces, every member position must match as well. Numbered
 * versions such as IPhysicalEvent through IPhysicalEvent4 are separate COM interfaces, and code
 * holding one reaches another only by casting, which the runtime turns into a QueryInterface call.
 * Collections come in two styles: dual ones with dispatch IDs and a GetEnumerator method, and
 * vtable-only ones that expose _NewEnum.
 */
namespace Ralsanex.Otdr
{
	using System;
	using System.Runtime.InteropServices;
	using Ralsanex.Kernos.Optical;

	internal static partial class ConvertOtdrData
	{
		#region  "ICustomIDCollection"
		/// <summary>
		/// Dual interface: callable through its vtable or late-bound through IDispatch, so the
		/// DispId on each member is part of the contract along with the GUID.
		/// </summary>
		[Guid("11F23C66-E115-446C-B81E-324ABC4F045A")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual)]
		internal interface ICustomIDCollection
		{
			/// <summary>
			/// DispId 0 makes the indexer the default member, the one late-bound callers reach
			/// without naming a member.
			/// </summary>
			[DispId(0)] ICustomID this [ int Index ] { get; }
			/// <summary>
			/// DispId -4 is the standard new-enum ID; together with a method named GetEnumerator,
			/// it lets C# foreach run over the collection, with the runtime wrapping the server's
			/// enumerator.
			/// </summary>
			[DispId(-4)] System.Collections.IEnumerator GetEnumerator();
			[DispId(1)] int Count { get; }

			/// <summary>
			/// Add, RemoveAt and Clear carry dispatch IDs 2 to 4 after Count's 1; renumbering any
			/// of them breaks late-bound callers even though vtable calls would still work.
			/// </summary>
			[DispId(2)] void Add( ICustomID NewItem );
			[DispId(3)] void RemoveAt( int Index );
			[DispId(4)] void Clear();
		}
		#endregion
		#region  IEvent
		/// <summary>
		/// Vtable-only interface: members are called by slot in declaration order, so inserting,
		/// removing or reordering a property shifts every later slot and makes calls land on the
		/// wrong server method.
		/// </summary>
		[Guid("366D33B8-0D39-41CC-8517-D1252AA0CB24")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IEvent
		{
			double Position { get; set; }
			double Length { get; set; }
			string Comment { get; set; }
		}
		#endregion
		#region  IEventCollection
		/// <summary>
		/// Same slot rule applies here; Add and Clear sit between Count and the four named event
		/// properties, so those properties must stay after Clear.
		/// </summary>
		[Guid("A0C783FC-D463-46B7-A39B-EA2FA56B4965")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IEventCollection
		{
			Ralsanex.Otdr.ConvertOtdrData.IEvent this[int Index] { get; }
			/// <summary>
			/// The enumerator comes back as a raw IUnknown, and the interface has no GetEnumerator
			/// method, so foreach cannot be written over it directly; iterate with Count and the
			/// indexer.
			/// </summary>
			object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
			int Count { get; }

			/// <summary>
			/// MarshalAs Interface passes the event as a pointer to the IEvent interface itself
			/// rather than as IUnknown or IDispatch.
			/// </summary>
			void Add([In, MarshalAs(UnmanagedType.Interface)] Ralsanex.Otdr.ConvertOtdrData.IEvent Event);
			void Clear();
			/// <summary>
			/// These four events are typed as the first IPhysicalEvent version, while Add accepts
			/// IEvent; they have no setters, so they can be read and modified but not replaced
			/// through this interface.
			/// </summary>
			Ralsanex.Otdr.ConvertOtdrData.IPhysicalEvent FiberEndEvent { get; }
			Ralsanex.Otdr.ConvertOtdrData.IPhysicalEvent LaunchLevelEvent { get; }
			Ralsanex.Otdr.ConvertOtdrData.IPhysicalEvent SpanStartEvent { get; }
			Ralsanex.Otdr.ConvertOtdrData.IPhysicalEvent SpanEndEvent { get; }
		}
		#endregion
		#region  IEventDetectionThresholds
		/// <summary>
		/// First thresholds version; its fourth slot is EndOfFiberWDM.
		/// </summary>
		[Guid("5E3BA531-FBCE-44E5-B0A0-DE94BD32626E")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IEventDetectionThresholds
		{
		    double SpliceLoss { get; set; }
			double Reflectance { get; set; }
			double EndOfFiber { get; set; }
			double EndOfFiberWDM { get; set; }
		}
		#endregion
		#region  IEventDetectionThresholds2
		/// <summary>
		/// Not an extension of IEventDetectionThresholds: its fourth slot is SplitterLoss where the
		/// first version has EndOfFiberWDM, so the two fourth properties are different members
		/// despite sharing a slot position.
		/// </summary>
		[Guid("A0ADC2B0-3B7C-4AC9-9464-C666BEAB293C")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IEventDetectionThresholds2
		{
			double SpliceLoss { get; set; }
			double Reflectance { get; set; }
			double EndOfFiber { get; set; }
			double SplitterLoss { get; set; }
		}
		#endregion
		#region  IEventDetectionThresholds3
		/// <summary>
		/// Repeats the four IEventDetectionThresholds2 members in the same order, then appends the
		/// macrobend switch and its threshold collection.
		/// </summary>
		[Guid("7DE18326-2A5F-42BC-BC1A-3A87131D75F5")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IEventDetectionThresholds3
		{
			double SpliceLoss { get; set; }
			double Reflectance { get; set; }
			double EndOfFiber { get; set; }
			double SplitterLoss { get; set; }
			/// <summary>
			/// Boolean is the same type as bool; in a COM interface it marshals by default as
			/// VARIANT_BOOL, where true crosses as -1.
			/// </summary>
			Boolean MacrobendDetection { get; set; }
			/// <summary>
			/// Settable, so a whole threshold collection can be swapped in at once; its item and
			/// collection types are the dual interfaces declared below.
			/// </summary>
			IMacrobendDetectionThresholdCollection MacrobendDetectionThresholds { get; set; }
		}
		#endregion
		#region  IEventState
		[Guid("B21C6A39-C636-46EC-ABFE-2C5AC64DC818")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IEventState
		{
			bool EventChanged { get; set; }
		}
		#endregion
		#region  IFiber
		/// <summary>
		/// Traces is settable, so assigning it replaces the whole collection rather than editing
		/// its items.
		/// </summary>
		[Guid("75EE4DB1-CC78-4801-96BD-3DE5EFCDB7CF")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IFiber
		{
			Ralsanex.Otdr.ConvertOtdrData.ITraceCollection Traces { get; set; }
			string Type { get; set; }
			string Color { get; set; }
			string Identifier { get; set; }
			string Ribbon { get; set; }
			string Cable { get; set; }
			string CableManufacturer { get; set; }
			Ralsanex.Otdr.ConvertOtdrData.EFiberCode FiberCode { get; set; }
			DataOrigin Origin { get;set; }
			string LocationA { get; set; }
			string LocationB { get; set; }

		}
		#endregion
		#region  IFiber2
		/// <summary>
		/// Same slots as IFiber in the same order, with LocationsDirection appended last.
		/// </summary>
		[Guid("72E761D3-3BE3-42A3-9AFD-28C6DFC16065")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IFiber2
		{
			Ralsanex.Otdr.ConvertOtdrData.ITraceCollection Traces { get; set; }
			string Type { get; set; }
			string Color { get; set; }
			string Identifier { get; set; }
			string Ribbon { get; set; }
			string Cable { get; set; }
			string CableManufacturer { get; set; }
			Ralsanex.Otdr.ConvertOtdrData.EFiberCode FiberCode { get; set; }
			DataOrigin Origin { get; set; }
			string LocationA { get; set; }
			string LocationB { get; set; }
			LocationsDirection LocationsDirection { get; set; }
		}
		#endregion
		#region  IFiberCollection
		/// <summary>
		/// Vtable collection whose slot order is indexer, _NewEnum, Count, Add, RemoveAt, Clear;
		/// like IEventCollection, it cannot be used with foreach directly.
		/// </summary>
		[Guid("B4FDBE4D-ED24-4CC2-8C52-E89D3E7D927C")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IFiberCollection
		{
			Ralsanex.Otdr.ConvertOtdrData.IFiber this[int Index] { get; }
			object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
			int Count { get; }

			/// <summary>
			/// Interface-pointer parameters default to in-only, so [In] repeats that default; no
			/// replacement reference comes back to the caller.
			/// </summary>
			void Add([In] Ralsanex.Otdr.ConvertOtdrData.IFiber Fiber);
			void RemoveAt([In] int Index);
			void Clear();
		}
		#endregion
		#region  IFiberSection
		/// <summary>
		/// Attenuation has no setter, so it can only be read through this interface, while Loss and
		/// the integer cursors are writable.
		/// </summary>
		[Guid("1CDEC6FE-E271-4B1F-A890-37834B154D4E")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IFiberSection
		{
			double Position { get; set; }
			double Length { get; set; }
			string Comment { get; set; }
			int CursorA { get; set; }
			int CursorB { get; set; }
			double Loss { get; set; }
			double Attenuation { get; }
		}
		#endregion
		#region  IFiberSection2
		/// <summary>
		/// Repeats every IFiberSection slot in order, then adds double CursorAPosition and
		/// CursorBPosition; these are separate properties from the integer CursorA and CursorB.
		/// </summary>
		[Guid("71DC7DA8-B721-46C2-A101-8FAB5BFB0478")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IFiberSection2
		{
			double Position { get; set; }
			double Length { get; set; }
			string Comment { get; set; }
			int CursorA { get; set; }
			int CursorB { get; set; }
			double Loss { get; set; }
			double Attenuation { get; }
			double CursorAPosition { get; set; }
			double CursorBPosition { get; set; }
		}
		#endregion
		#region  IGraphicContext
		/// <summary>
		/// Eight read-write doubles: four cursor values, plus a zoom factor and an offset for each
		/// axis.
		/// </summary>
		[Guid("FBAA4B43-1699-4C8C-AAF6-C06318B6CA62")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IGraphicContext
		{
			double SubCursorA { get; set; }
			double CursorA { get; set; }
			double CursorB { get; set; }
			double SubCursorB { get; set; }
			double HorizontalZoomFactor { get; set; }
			double VerticalZoomFactor { get; set; }
			double HorizontalOffset { get; set; }
			double VerticalOffset { get; set; }
		}
		#endregion
		#region  IGraphicContext2
		/// <summary>
		/// Same eight slots as IGraphicContext, followed by two integer properties and four manual
		/// zoom bounds. The bounds are declared in the order XMax, YMax, XMin, YMin, and that order
		/// must be kept.
		/// </summary>
		[Guid("815F1D30-B92A-4929-8609-2F122E53D8D2")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IGraphicContext2
		{
			double SubCursorA { get; set; }
			double CursorA { get; set; }
			double CursorB { get; set; }
			double SubCursorB { get; set; }
			double HorizontalZoomFactor { get; set; }
			double VerticalZoomFactor { get; set; }
			double HorizontalOffset { get; set; }
			double VerticalOffset { get; set; }
			int ZoomOnEvent { get; set; }
			int EventTableSelectedItemIndex { get; set; }
			double ManualZoomXMax { get; set; }
			double ManualZoomYMax { get; set; }
			double ManualZoomXMin { get; set; }
			double ManualZoomYMin { get; set; }
		}
		#endregion
		#region  IJobInformation
		[Guid("645183C2-FC93-4D0F-B868-3F5760AD7208")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IJobInformation
		{
			string Identifier { get; set; }
			string MaintenanceReason { get; set; }
			string UserNameA { get; set; }
			string UserNameB { get; set; }
			string CustomerName { get; set; }
			string CompanyName { get; set; }
		}
		#endregion
		#region IMacrobendDetectionThreshold
		/// <summary>
		/// Dual interface: each DispId must equal the ID the server assigns, so keep the values
		/// exactly as written.
		/// </summary>
		[Guid("11260496-0B79-4b40-8DA4-AC5C42425344")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual)]
		internal interface IMacrobendDetectionThreshold 
		{
			[DispId(1610743808)]double FirstWavelength { get; set; }
			[DispId(1610743810)]double SecondWavelength { get; set; }
			[DispId(1610743812)]double Threshold { get; set; }
		}
		#endregion
		#region IMacrobendDetectionThresholdCollection
		/// <summary>
		/// Uses the same dual collection layout and dispatch IDs (0, -4, then 1 to 4) as
		/// ICustomIDCollection; this is the type behind
		/// IEventDetectionThresholds3.MacrobendDetectionThresholds.
		/// </summary>
		[Guid("484DAC09-9671-4547-BBF6-65AAFC18E208")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual)]
		internal interface IMacrobendDetectionThresholdCollection
		{
			[DispId(0)] Ralsanex.Otdr.ConvertOtdrData.IMacrobendDetectionThreshold this[int Index] { get; }
			[DispId(-4)] System.Collections.IEnumerator GetEnumerator();
			[DispId(1)] int Count { get; }

			[DispId(2)] void Add(IMacrobendDetectionThreshold NewItem);
			[DispId(3)] void RemoveAt(int Index);
			[DispId(4)] void Clear();
		}
		#endregion
		#region  IMinimumRecoveryTime
		/// <summary>
		/// Reuses the first two dispatch IDs of IMacrobendDetectionThreshold, which is allowed
		/// because dispatch IDs are scoped to each interface.
		/// </summary>
		[Guid("9D49A8CF-328A-48BB-9061-A25AF9206D8A")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual)]
		internal interface IMinimumRecoveryTime 
		{
			[DispId(1610743808)]double PeakToRbs { get; set; }
			[DispId(1610743810)]double MinimumRecoveryTime { get; set; }
		}
		#endregion
		#region IMinimumRecoveryTimeCollection
		/// <summary>
		/// Dual collection like the others, except that Add explicitly marshals its argument as an
		/// IMinimumRecoveryTime interface pointer.
		/// </summary>
		[Guid("1159F841-464F-4D02-9172-67F25A467774")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual)]
		internal interface IMinimumRecoveryTimeCollection
		{
			[DispId(0)] IMinimumRecoveryTime this[int Index] { get; }
			[DispId(-4)] System.Collections.IEnumerator GetEnumerator();
			[DispId(1)] int Count { [DispId(1)] get; }

			[DispId(2)] void Add([In, MarshalAs(UnmanagedType.Interface)]IMinimumRecoveryTime NewItem);
			[DispId(3)] void RemoveAt(int Index);
			[DispId(4)] void Clear();
		}
		#endregion
		#region  IModule7000DInformation
		/// <summary>
		/// DateTime properties cross COM as OLE Automation DATE values by default; a DATE carries
		/// no time zone, so the DateTime's Kind is not preserved.
		/// </summary>
		[Guid("EFAE5B77-5F25-4B72-977E-8F82C2FC9907")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IModule7000DInformation
		{
			string ModelName { get; set; }
			string ModelType { get; set; }
			string SerialNumber { get; set; }
			DateTime ManufacturingDate { get; set; }
			EFiberCode FiberCode { get; set; }
			string FpgaVersion { get; set; }
			string PcbVersion { get; set; }
			string PcbSerialNumber { get; set; }
			string ProductVersion { get; set; }
			DateTime LastCalibrationDate { get; set; }
		}
		#endregion
		#region  IModule7000DInformation2
		/// <summary>
		/// All ten IModule7000DInformation slots in the same order, then CPU board and power meter
		/// version and serial strings appended.
		/// </summary>
		[Guid("D7A6C344-FE0C-4456-85C8-5DECAC3760E0")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IModule7000DInformation2
		{
			string ModelName { get; set; }
			string ModelType { get; set; }
			string SerialNumber { get; set; }
			DateTime ManufacturingDate { get; set; }
			EFiberCode FiberCode { get; set; }
			string FpgaVersion { get; set; }
			string PcbVersion { get; set; }
			string PcbSerialNumber { get; set; }
			string ProductVersion { get; set; }
			DateTime LastCalibrationDate { get; set; }
			string CpuPcbVersion { get; set; }
			string CpuPcbSerialNumber { get; set; }
			string PowerMeterVersion { get; set; }
			string PowerMeterSerialNumber { get; set; }
		}
		#endregion
		#region  IModule7000DInformation3
		/// <summary>
		/// Extends IModule7000DInformation2 slot for slot, with UserLastCalibrationDate last; this
		/// is a separate value from LastCalibrationDate.
		/// </summary>
		[Guid("3FCB8302-7C2B-4C3C-9DC2-4A6A00043F8F")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IModule7000DInformation3
		{
			string ModelName { get; set; }
			string ModelType { get; set; }
			string SerialNumber { get; set; }
			DateTime ManufacturingDate { get; set; }
			EFiberCode FiberCode { get; set; }
			string FpgaVersion { get; set; }
			string PcbVersion { get; set; }
			string PcbSerialNumber { get; set; }
			string ProductVersion { get; set; }
			DateTime LastCalibrationDate { get; set; }
			string CpuPcbVersion { get; set; }
			string CpuPcbSerialNumber { get; set; }
			string PowerMeterVersion { get; set; }
			string PowerMeterSerialNumber { get; set; }
			DateTime UserLastCalibrationDate { get; set; }
		}
		#endregion
		#region  IModule7000DInformation4		
		/// <summary>
		/// Extends version 3 slot for slot, adding PowerLevel and OtdrFamily; note that the
		/// property is named OtdrFamily while its type is ModuleFamily.
		/// </summary>
		[Guid("35AF6308-6539-41C1-B1BB-3A3969868A34")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IModule7000DInformation4
		{
			string ModelName { get; set; }
			string ModelType { get; set; }
			string SerialNumber { get; set; }
			DateTime ManufacturingDate { get; set; }
			EFiberCode FiberCode { get; set; }
			string FpgaVersion { get; set; }
			string PcbVersion { get; set; }
			string PcbSerialNumber { get; set; }
			string ProductVersion { get; set; }
			DateTime LastCalibrationDate { get; set; }
			string CpuPcbVersion { get; set; }
			string CpuPcbSerialNumber { get; set; }
			string PowerMeterVersion { get; set; }
			string PowerMeterSerialNumber { get; set; }
			DateTime UserLastCalibrationDate { get; set; }
			PowerLevel PowerLevel { get; set; }
			ModuleFamily OtdrFamily { get; set; }
		}
		#endregion
		#region  IModule7000Information
		/// <summary>
		/// Not part of the IModule7000DInformation line: it shares only the five leading slots of
		/// IModuleInformation, then adds its own board, model number and revision fields.
		/// </summary>
		[Guid("7813C631-45FF-46CE-9B57-DFE0B92C46EB")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IModule7000Information
		{
			string ModelName { get; set; }
			string ModelType { get; set; }
			string SerialNumber { get; set; }
			DateTime ManufacturingDate { get; set; }
			EFiberCode FiberCode { get; set; }
			string AnalogPcbNumber { get; set; }
			int ModelNumber { get; set; }
			string PcbRevision { get; set; }
			string HardwareRevision { get; set; }
		}
		#endregion
		#region  IModuleInformation
		/// <summary>
		/// The five slots here (name, type, serial number, manufacturing date, fiber code) are the
		/// ones every module interface in this file begins with, in this order.
		/// </summary>
		[Guid("F1EF0EC3-B64F-4295-A469-01ADE31ABC9F")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IModuleInformation
		{
			string ModelName { get; set; }
			string ModelType { get; set; }
			string SerialNumber { get; set; }
			DateTime ManufacturingDate { get; set; }
			EFiberCode FiberCode { get; set; }
		}
		#endregion
		#region  IOtdrData
		/// <summary>
		/// Root object: two replaceable fiber collections, a read-only Version and a settable
		/// SaveSoftwareVersion string.
		/// </summary>
		[Guid("D6F56E78-457C-4AB7-ABEF-80431B04C8D0")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IOtdrData
		{
			Ralsanex.Otdr.ConvertOtdrData.IFiberCollection Fibers { get; set; }
			Ralsanex.Otdr.ConvertOtdrData.IBidirectionalFiberCollection BidirectionalFibers { get; set; }
			/// <summary>
			/// No setter, so Version reports what the server holds and cannot be changed through
			/// this interface.
			/// </summary>
			int Version { get; }
			string SaveSoftwareVersion { get; set; }
		}
		#endregion
		#region  IPhysicalEvent
		/// <summary>
		/// Its first three slots match IEvent's Position, Length and Comment in the same order,
		/// followed by type, status, four integer cursors, measured doubles and a nested SubEvents
		/// collection.
		/// </summary>
		[Guid("A1A739A4-D8F0-42DC-B280-9BEEA704D44B")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IPhysicalEvent
		{
			double Position { get; set; }
			double Length { get; set; }
			string Comment { get; set; }
			EventType Type { get; set; }
			int Status { get; set; }
			int SubCursorA { get; set; }
			int CursorA { get; set; }
			int CursorB { get; set; }
			int SubCursorB { get; set; }
			double Loss { get; set; }
			double CurveLevel { get; set; }
			double LocalNoise { get; set; }
			double Reflectance { get; set; }
			double PeakReflectionToRbs { get; set; }
			Ralsanex.Otdr.ConvertOtdrData.ISubEventCollection SubEvents { get; set; }
		}
		#endregion
		#region  IPhysicalEvent2
		/// <summary>
		/// Repeats all IPhysicalEvent slots in order, then adds a double position for each cursor,
		/// in the same SubCursorA, CursorA, CursorB, SubCursorB order as the integer cursors.
		/// </summary>
		[Guid("0C9B7EB3-3B59-4AEF-BCFF-C1EDFD4411CB")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IPhysicalEvent2
		{
			double Position { get; set; }
			double Length { get; set; }
			string Comment { get; set; }
			EventType Type { get; set; }
			int Status { get; set; }
			int SubCursorA { get; set; }
			int CursorA { get; set; }
			int CursorB { get; set; }
			int SubCursorB { get; set; }
			double Loss { get; set; }
			double CurveLevel { get; set; }
			double LocalNoise { get; set; }
			double Reflectance { get; set; }
			double PeakReflectionToRbs { get; set; }
			Ralsanex.Otdr.ConvertOtdrData.ISubEventCollection SubEvents { get; set; }
			double SubCursorAPosition { get; set; }
			double CursorAPosition { get; set; }
			double CursorBPosition { get; set; }
			double SubCursorBPosition { get; set; }
		}
		#endregion
		#region  IPhysicalEvent3
		/// <summary>
		/// IPhysicalEvent2 slot for slot, with an integer SplitterRatio appended.
		/// </summary>
		[Guid("CF1135AF-9456-4094-AF36-33275E00765B")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IPhysicalEvent3
		{
			double Position { get; set; }
			double Length { get; set; }
			string Comment { get; set; }
			EventType Type { get; set; }
			int Status { get; set; }
			int SubCursorA { get; set; }
			int CursorA { get; set; }
			int CursorB { get; set; }
			int SubCursorB { get; set; }
			double Loss { get; set; }
			double CurveLevel { get; set; }
			double LocalNoise { get; set; }
			double Reflectance { get; set; }
			double PeakReflectionToRbs { get; set; }
			Ralsanex.Otdr.ConvertOtdrData.ISubEventCollection SubEvents { get; set; }
			double SubCursorAPosition { get; set; }
			double CursorAPosition { get; set; }
			double CursorBPosition { get; set; }
			double SubCursorBPosition { get; set; }
			int SplitterRatio { get; set; }
		}
		#endregion
		#region  IPhysicalEvent4
		/// <summary>
		/// IPhysicalEvent3 plus a trailing ReflectanceType; IEventCollection's named events are
		/// typed as the first version, so reaching these later members needs a cast.
		/// </summary>
		[Guid("4FA1FC6D-3BC0-4033-9934-A62264819985")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IPhysicalEvent4
		{
			double Position { get; set; }
			double Length { get; set; }
			string Comment { get; set; }
			EventType Type { get; set; }
			int Status { get; set; }
			int SubCursorA { get; set; }
			int CursorA { get; set; }
			int CursorB { get; set; }
			int SubCursorB { get; set; }
			double Loss { get; set; }
			double CurveLevel { get; set; }
			double LocalNoise { get; set; }
			double Reflectance { get; set; }
			double PeakReflectionToRbs { get; set; }
			Ralsanex.Otdr.ConvertOtdrData.ISubEventCollection SubEvents { get; set; }
			double SubCursorAPosition { get; set; }
			double CursorAPosition { get; set; }
			double CursorBPosition { get; set; }
			double SubCursorBPosition { get; set; }
			int SplitterRatio { get; set; }
			ReflectanceType ReflectanceType { get; set; }
		}
		#endregion
		#region  IPhysicalFiberSectionCharacteristics
		/// <summary>
		/// The three attenuation values are read-only; through this interface, they can only be
		/// changed together by one ChangeFiberAttenuation call.
		/// </summary>
		[Guid("0FA71B62-73ED-40C3-B60D-6AA454F8F2EA")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IPhysicalFiberSectionCharacteristics
		{
			double StartPosition { get; set; }
			double Ior { get; set; }
			double Rbs { get; set; }
			double HelixFactor { get; set; }
			double TypicalFiberAttenuation { get; }
			double MinimumFiberAttenuation { get; }
			double MaximumFiberAttenuation { get; }

			/// <summary>
			/// The argument order is minimum, maximum, typical, unlike the property order typical,
			/// minimum, maximum; since all three are doubles, passing them in property order
			/// silently swaps the values.
			/// </summary>
			void ChangeFiberAttenuation(double MinimumFiberAttenuation, double MaximumFiberAttenuation, double TypicalFiberAttenuation);
		}
		#endregion
		#region  IPhysicalFiberSectionCharacteristics2
		/// <summary>
		/// Repeats every slot of the first version, including the method, then appends FiberCode
		/// after the method, so its accessors come last.
		/// </summary>
		[Guid("82D88582-9B4C-489F-8B78-059C6FD25EFB")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IPhysicalFiberSectionCharacteristics2
		{
			double StartPosition { get; set; }
			double Ior { get; set; }
			double Rbs { get; set; }
			double HelixFactor { get; set; }
			double TypicalFiberAttenuation { get; }
			double MinimumFiberAttenuation { get; }
			double MaximumFiberAttenuation { get; }

			void ChangeFiberAttenuation(double MinimumFiberAttenuation, double MaximumFiberAttenuation, double TypicalFiberAttenuation);
			EFiberCode FiberCode { get; set; }
		}
		#endregion
		#region  IPhysicalFiberSectionCharacteristicsCollection
		[Guid("FC699B82-5143-4522-9ADB-99A80FE62B6B")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface IPhysicalFiberSectionCharacteristicsCollection
		{
			/// <summary>
			/// The indexer and Add use the first characteristics version; cast an item to
			/// IPhysicalFiberSectionCharacteristics2 to reach FiberCode.
			/// </summary>
			Ralsanex.Otdr.ConvertOtdrData.IPhysicalFiberSectionCharacteristics this[int Index] { get; }
			object _NewEnum { [return: MarshalAs(UnmanagedType.IUnknown)] get; }
			int Count { get; }

			void Add([In, MarshalAs(UnmanagedType.Interface)] Ralsanex.Otdr.ConvertOtdrData.IPhysicalFiberSectionCharacteristics Section);
			void RemoveAt([In] int Index);
			void Clear();
		}
		#endregion
		#region IPonTailingCorrection
		[Guid("E38FC02F-1028-4F71-A5EC-38CF75B1A570")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual)]
		internal interface IPonTailingCorrection 
		{
			/// <summary>
			/// These two dispatch IDs equal the first two of IMacrobendDetectionThreshold; that is
			/// fine because each interface has its own ID space.
			/// </summary>
			[DispId(1610743808)]double Pole { get; set; }
			[DispId(1610743810)]double Gain { get; set; }
		}
		#endregion
		#region  IPonTailingCorrection2
		/// <summary>
		/// Same two members and dispatch IDs as IPonTailingCorrection, then RxStage with its own
		/// dispatch ID; keep all three exactly as written for late-bound calls.
		/// </summary>
		[Guid("BEA0FF86-1F2E-42B5-9392-2D38A1686A9C")]
		[ComImport(), InterfaceType(ComInterfaceType.InterfaceIsDual)]
		internal interface IPonTailingCorrection2 
		{
			[DispId(1610743808)]double Pole { get; set; }
			[DispId(1610743810)]double Gain { get; set; }
			[DispId(1610809344)]RxStage RxStage { get; set; }
		}
		#endregion
	}
}
