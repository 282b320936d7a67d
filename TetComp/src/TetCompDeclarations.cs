/*
 * The rest of the eye tracker's COM declarations that the other files name: the client, calibration,
 * track-status and data interfaces with their coclass interfaces, the IUnknown event interfaces of
 * the client and the track status with their handler delegates, the _Event interfaces that the
 * event providers implement, and the members of the coclasses that those interfaces add. Members
 * are only those the parts call. Identifiers that the files give are used as given; the others
 * (marked "new identifier") are this declaration's own.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace TetComp
{
	/// <summary>The client's interface: connecting to the tracking server, tracking and calibration points.</summary>
	[ComImport()]
	[Guid("8909C018-5D62-4CAB-9D75-173F2FEEA7AD")] // new identifier
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ITetClient
	{
		/// <summary>
		/// Because the interface is IUnknown-based, each method is reached by its vtable slot in
		/// declaration order after the three IUnknown slots, so Connect is slot 3. Reordering or
		/// inserting a method here shifts every later call onto the wrong native function.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Connect([In, MarshalAs(UnmanagedType.BStr)] string bstrServerAddress, [In] int portNumber, [In] TetSynchronizationMode syncMode);
		/// <summary>
		/// Disconnect sits in slot 4. No method here sets PreserveSig, so a failing HRESULT from
		/// the component surfaces as a .NET exception instead of a return value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Disconnect();
		/// <summary>
		/// StartTracking is slot 5, right after Disconnect. Its position, not its name, decides
		/// which native method runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StartTracking();
		/// <summary>
		/// StopTracking is slot 6 and takes no arguments, like the two methods before it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void StopTracking();
		/// <summary>
		/// The parameter types, including the float widths and the bool, must match the native
		/// signature exactly. COM ignores the parameter names, so renaming them is harmless but
		/// reordering them is not.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void AddCalibrationPoint([In] float x, [In] float y, [In] int numGoodSamples, [In] bool block);
	}

	/// <summary>
	/// This interface shares ITetClient's GUID and carries a CoClass attribute, so C# code can
	/// write new TetClient() and get a TetClientClass instance. Inheriting DTetClientEvents_Event
	/// is what exposes the dispatch events on that object.
	/// </summary>
	[ComImport()]
	[Guid("8909C018-5D62-4CAB-9D75-173F2FEEA7AD")]
	[CoClass(typeof(TetClientClass))]
	public interface TetClient : ITetClient, DTetClientEvents_Event
	{
	}

	/// <summary>A gaze sample as an object, which the dispatch gaze-data events pass.</summary>
	[ComImport()]
	[Guid("F217EF7D-2E7D-43E5-A1C3-A29E9E03F0D2")] // new identifier
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ITetGazeDataHolder
	{
		/// <summary>
		/// With [In] ref, the caller's TetGazeData is passed by pointer as input to the component.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetGazeData([In] ref TetGazeData pGazeData);
		/// <summary>
		/// Without PreserveSig, the runtime treats the returned struct as the native method's final
		/// out parameter and turns a failing HRESULT into an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		TetGazeData GetGazeData();
	}

	/// <summary>
	/// This interface follows the same pattern as TetClient, with a matching GUID and a CoClass for
	/// creation with new. It has no event interface, so nothing can subscribe through it.
	/// </summary>
	[ComImport()]
	[Guid("F217EF7D-2E7D-43E5-A1C3-A29E9E03F0D2")]
	[CoClass(typeof(TetGazeDataHolderClass))]
	public interface TetGazeDataHolder : ITetGazeDataHolder
	{
	}

	/// <summary>
	/// An interface with no members still works for casts and QueryInterface by its GUID. Any
	/// method added later must be declared in the component's vtable order, starting from the first
	/// slot.
	/// </summary>
	[ComImport()]
	[Guid("23BD738A-1017-4749-82D3-09738E9FA080")] // new identifier
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ITetCalibProc
	{
	}

	/// <summary>
	/// TetCalibProc pairs the empty vtable interface with DTetCalibProcEvents_Event. Its
	/// OnCalibrationEnd and OnKeyDown events are therefore usable even though no methods are
	/// declared.
	/// </summary>
	[ComImport()]
	[Guid("23BD738A-1017-4749-82D3-09738E9FA080")]
	[CoClass(typeof(TetCalibProcClass))]
	public interface TetCalibProc : ITetCalibProc, DTetCalibProcEvents_Event
	{
	}

	/// <summary>
	/// This interface is empty like ITetCalibProc, and it shares its GUID with TetTrackStatus
	/// below.
	/// </summary>
	[ComImport()]
	[Guid("81D668B0-84D5-4537-8AA5-EE64C21AF00D")] // new identifier
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ITetTrackStatus
	{
	}

	/// <summary>The track-status control's dispatch interface, which its ActiveX wrapper holds.</summary>
	[ComImport()]
	[Guid("F313E69F-7957-4340-9F83-0BD3F75660C0")] // new identifier
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDispTetTrackStatus
	{
	}

	/// <summary>
	/// Through DTetTrackStatusEvents_Event, a TetTrackStatus exposes the dispatch OnStopped event.
	/// That event is the one declared with DispId 1.
	/// </summary>
	[ComImport()]
	[Guid("81D668B0-84D5-4537-8AA5-EE64C21AF00D")]
	[CoClass(typeof(TetTrackStatusClass))]
	public interface TetTrackStatus : ITetTrackStatus, DTetTrackStatusEvents_Event
	{
	}

	/// <summary>The calibration plot control's interfaces; its wrapper holds the dispatch one.</summary>
	[ComImport()]
	[Guid("469AD5BA-CA07-48A7-BFFC-66F7DC44F234")] // new identifier
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ITetCalibPlot
	{
	}

	/// <summary>
	/// Because this is an IDispatch interface, any member added later is called through IDispatch
	/// by DispId rather than by vtable slot.
	/// </summary>
	[ComImport()]
	[Guid("7C0978DA-7E3D-4B06-8A54-E4A8C2150BB8")] // new identifier
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IDispTetCalibPlot
	{
	}

	/// <summary>
	/// This interface has no methods, so a TetTimeUtilities object can only be created and cast.
	/// </summary>
	[ComImport()]
	[Guid("B0DF5F34-B2D2-464F-8AD1-6165716BCD9A")] // new identifier
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ITetTimeUtilities
	{
	}

	/// <summary>
	/// TetTimeUtilities names no _Event interface, so this coclass raises no events that .NET can
	/// subscribe to.
	/// </summary>
	[ComImport()]
	[Guid("B0DF5F34-B2D2-464F-8AD1-6165716BCD9A")]
	[CoClass(typeof(TetTimeUtilitiesClass))]
	public interface TetTimeUtilities : ITetTimeUtilities
	{
	}

	/// <summary>
	/// The member list is empty, so none of the array's contents can be reached through this
	/// declaration.
	/// </summary>
	[ComImport()]
	[Guid("2E7F794C-4CF1-4840-B051-8A2FC8FF462D")] // new identifier
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ITetPointDArray
	{
	}

	/// <summary>
	/// TetPointDArray uses the same GUID-sharing and CoClass pattern as the other creatable
	/// interfaces.
	/// </summary>
	[ComImport()]
	[Guid("2E7F794C-4CF1-4840-B051-8A2FC8FF462D")]
	[CoClass(typeof(TetPointDArrayClass))]
	public interface TetPointDArray : ITetPointDArray
	{
	}

	/// <summary>One calibration point's analysis; no part reads its fields.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 4)]
	public struct TetCalibAnalyzeData
	{
	}

	/// <summary>
	/// This interface has no CoClass attribute, so C# cannot create it with new. With no
	/// InterfaceType it also takes the runtime default, which is dual.
	/// </summary>
	[ComImport()]
	[Guid("700297DF-2FD4-4E19-ADAD-92237E38F871")]
	public interface TetCalibAnalyzeDataArray : ITetCalibAnalyzeDataArray
	{
	}

	/// <summary>The client's IUnknown event interface; gaze samples come by reference.</summary>
	[ComImport()]
	[Guid("FE823D7C-F714-4E8D-8986-C68CD51A684C")]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface _ITetClientEvents
	{
		/// <summary>
		/// Unlike DTetClientEvents.OnGazeData, which receives a plain object holder, this vtable
		/// callback receives the TetGazeData struct itself by reference.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnGazeData([In] ref TetGazeData gazeData);
		/// <summary>
		/// The calibration variant uses the same by-reference struct signature as OnGazeData.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnCalibrationGazeData([In] ref TetGazeData gazeData);
		/// <summary>
		/// Post-processed samples arrive the same way, one struct per call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnPostGazeData([In] ref TetGazeData gazeData);
		/// <summary>
		/// This is the fourth of the four gaze callbacks, and its layout is identical to the other
		/// three.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnPostCalibrationGazeData([In] ref TetGazeData gazeData);
		/// <summary>
		/// Slot order matters here too: the component calls these methods by position in the order
		/// declared.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnTrackingStarted();
		/// <summary>
		/// MarshalAs(UnmanagedType.Error) passes the HRESULT through as a raw int. S_OK arrives as
		/// 0, and a failure code has its high bit set, so it reads as a negative int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnTrackingStopped([In, MarshalAs(UnmanagedType.Error)] int hr);
		/// <summary>
		/// This callback carries no arguments, which matches the dispatch version in
		/// DTetClientEvents.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnAddCalibrationPointStarted();
		/// <summary>
		/// The result arrives as a raw HRESULT int, while the dispatch version passes a plain int
		/// called calibResult.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnAddCalibrationPointEnded([In, MarshalAs(UnmanagedType.Error)] int hr);
	}

	/// <summary>
	/// Each delegate mirrors its interface method exactly, including the ref struct and the
	/// MarshalAs, so a provider can forward the call unchanged. ComVisible(false) keeps the
	/// delegate types out of COM.
	/// </summary>
	[ComVisible(false)] public delegate void _ITetClientEvents_OnGazeDataEventHandler([In] ref TetGazeData gazeData);
	[ComVisible(false)] public delegate void _ITetClientEvents_OnCalibrationGazeDataEventHandler([In] ref TetGazeData gazeData);
	[ComVisible(false)] public delegate void _ITetClientEvents_OnPostGazeDataEventHandler([In] ref TetGazeData gazeData);
	[ComVisible(false)] public delegate void _ITetClientEvents_OnPostCalibrationGazeDataEventHandler([In] ref TetGazeData gazeData);
	/// <summary>
	/// The no-argument callbacks get no-argument delegates.
	/// </summary>
	[ComVisible(false)] public delegate void _ITetClientEvents_OnTrackingStartedEventHandler();
	/// <summary>
	/// Keeping the Error marshaling on the delegate makes its parameter match
	/// _ITetClientEvents.OnTrackingStopped.
	/// </summary>
	[ComVisible(false)] public delegate void _ITetClientEvents_OnTrackingStoppedEventHandler([In, MarshalAs(UnmanagedType.Error)] int hr);
	[ComVisible(false)] public delegate void _ITetClientEvents_OnAddCalibrationPointStartedEventHandler();
	[ComVisible(false)] public delegate void _ITetClientEvents_OnAddCalibrationPointEndedEventHandler([In, MarshalAs(UnmanagedType.Error)] int hr);

	/// <summary>The track status's IUnknown event interface.</summary>
	[ComImport()]
	[Guid("E37E908B-7043-4FFF-B9AE-C766B6AFD16D")]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface _ITetTrackStatusEvents
	{
		/// <summary>
		/// This is the vtable counterpart of DTetTrackStatusEvents.OnStopped. It is reached by slot
		/// position instead of by DispId 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnStopped([In, MarshalAs(UnmanagedType.Error)] int hr);
	}

	/// <summary>
	/// The delegate's signature matches DTetTrackStatusEvents_OnStoppedEventHandler apart from the
	/// Error marshaling, since both take one int.
	/// </summary>
	[ComVisible(false)] public delegate void _ITetTrackStatusEvents_OnStoppedEventHandler([In, MarshalAs(UnmanagedType.Error)] int hr);

	//
	// The _Event interfaces: each names the event provider that the runtime creates, with the
	// component as its connection-point container, when a handler is added. Where a provider
	// is written with add_ and remove_ methods, its interface declares those methods.
	//

	[ComEventInterface(typeof(DTetCalibProcEvents), typeof(DTetCalibProcEvents_EventProvider))]
	[ComVisible(false)]
	public interface DTetCalibProcEvents_Event
	{
		/// <summary>
		/// These interfaces use C# event declarations rather than add_ and remove_ methods.
		/// </summary>
		event DTetCalibProcEvents_OnCalibrationEndEventHandler OnCalibrationEnd;
		event DTetCalibProcEvents_OnKeyDownEventHandler OnKeyDown;
	}

	/// <summary>
	/// The plot's dispatch events list a single event, OnSelectedPointsChanged.
	/// </summary>
	[ComEventInterface(typeof(DTetCalibPlotEvents), typeof(DTetCalibPlotEvents_EventProvider))]
	[ComVisible(false)]
	public interface DTetCalibPlotEvents_Event
	{
		event DTetCalibPlotEvents_OnSelectedPointsChangedEventHandler OnSelectedPointsChanged;
	}

	/// <summary>
	/// This interface declares the six calibration-manager events against the IUnknown event
	/// interface rather than the dispatch one.
	/// </summary>
	[ComEventInterface(typeof(_ITetCalibManagerEvents), typeof(_ITetCalibManagerEvents_EventProvider))]
	[ComVisible(false)]
	public interface _ITetCalibManagerEvents_Event
	{
		event _ITetCalibManagerEvents_OnPointProcessedEventHandler OnPointProcessed;
		event _ITetCalibManagerEvents_OnCalibrationProcessEndedEventHandler OnCalibrationProcessEnded;
		event _ITetCalibManagerEvents_OnCalibrationSetEventHandler OnCalibrationSet;
		event _ITetCalibManagerEvents_OnCalibPointsChangedEventHandler OnCalibPointsChanged;
		event _ITetCalibManagerEvents_OnRecalibPointsChangedEventHandler OnRecalibPointsChanged;
		event _ITetCalibManagerEvents_OnRemovePointsChangedEventHandler OnRemovePointsChanged;
	}

	/// <summary>
	/// DTetCalibManagerEvents_EventProvider implements these methods. The names and delegate types
	/// must match its add_ and remove_ methods exactly.
	/// </summary>
	[ComEventInterface(typeof(DTetCalibManagerEvents), typeof(DTetCalibManagerEvents_EventProvider))]
	[ComVisible(false)]
	public interface DTetCalibManagerEvents_Event
	{
		/// <summary>
		/// Each remove_ takes the same delegate type as its add_, because the provider finds the
		/// subscription by delegate equality.
		/// </summary>
		void add_OnPointProcessed(DTetCalibManagerEvents_OnPointProcessedEventHandler handler);
		void remove_OnPointProcessed(DTetCalibManagerEvents_OnPointProcessedEventHandler handler);
		void add_OnCalibrationProcessEnded(DTetCalibManagerEvents_OnCalibrationProcessEndedEventHandler handler);
		void remove_OnCalibrationProcessEnded(DTetCalibManagerEvents_OnCalibrationProcessEndedEventHandler handler);
		void add_OnCalibrationSet(DTetCalibManagerEvents_OnCalibrationSetEventHandler handler);
		void remove_OnCalibrationSet(DTetCalibManagerEvents_OnCalibrationSetEventHandler handler);
		void add_OnCalibPointsChanged(DTetCalibManagerEvents_OnCalibPointsChangedEventHandler handler);
		void remove_OnCalibPointsChanged(DTetCalibManagerEvents_OnCalibPointsChangedEventHandler handler);
		void add_OnRecalibPointsChanged(DTetCalibManagerEvents_OnRecalibPointsChangedEventHandler handler);
		void remove_OnRecalibPointsChanged(DTetCalibManagerEvents_OnRecalibPointsChangedEventHandler handler);
		void add_OnRemovePointsChanged(DTetCalibManagerEvents_OnRemovePointsChangedEventHandler handler);
		void remove_OnRemovePointsChanged(DTetCalibManagerEvents_OnRemovePointsChangedEventHandler handler);
	}

	/// <summary>
	/// Only one event is exposed here, so the provider for this interface handles a single add and
	/// remove pair.
	/// </summary>
	[ComEventInterface(typeof(_ITetCalibPlotEvents), typeof(_ITetCalibPlotEvents_EventProvider))]
	[ComVisible(false)]
	public interface _ITetCalibPlotEvents_Event
	{
		void add_OnSelectedPointsChanged(_ITetCalibPlotEvents_OnSelectedPointsChangedEventHandler handler);
		void remove_OnSelectedPointsChanged(_ITetCalibPlotEvents_OnSelectedPointsChangedEventHandler handler);
	}

	/// <summary>
	/// The parameter name pDelegate differs from handler in other interfaces, but COM and delegate
	/// matching ignore parameter names.
	/// </summary>
	[ComEventInterface(typeof(_ITetCalibProcEvents), typeof(_ITetCalibProcEvents_EventProvider))]
	[ComVisible(false)]
	public interface _ITetCalibProcEvents_Event
	{
		void add_OnCalibrationEnd(_ITetCalibProcEvents_OnCalibrationEndEventHandler pDelegate);
		void remove_OnCalibrationEnd(_ITetCalibProcEvents_OnCalibrationEndEventHandler pDelegate);
		void add_OnKeyDown(_ITetCalibProcEvents_OnKeyDownEventHandler pDelegate);
		void remove_OnKeyDown(_ITetCalibProcEvents_OnKeyDownEventHandler pDelegate);
	}

	/// <summary>
	/// Both track-status _Event interfaces declare add_OnStopped, and they differ only in the
	/// delegate type.
	/// </summary>
	[ComEventInterface(typeof(DTetTrackStatusEvents), typeof(DTetTrackStatusEvents_EventProvider))]
	[ComVisible(false)]
	public interface DTetTrackStatusEvents_Event
	{
		void add_OnStopped(DTetTrackStatusEvents_OnStoppedEventHandler pDelegate);
		void remove_OnStopped(DTetTrackStatusEvents_OnStoppedEventHandler pDelegate);
	}

	/// <summary>
	/// The IUnknown version names its own provider type, so each kind of subscription is handled by
	/// a separate provider.
	/// </summary>
	[ComEventInterface(typeof(_ITetTrackStatusEvents), typeof(_ITetTrackStatusEvents_EventProvider))]
	[ComVisible(false)]
	public interface _ITetTrackStatusEvents_Event
	{
		void add_OnStopped(_ITetTrackStatusEvents_OnStoppedEventHandler handler);
		void remove_OnStopped(_ITetTrackStatusEvents_OnStoppedEventHandler handler);
	}

	/// <summary>
	/// There are eight add and remove pairs, one for each _ITetClientEvents callback, in the same
	/// order.
	/// </summary>
	[ComEventInterface(typeof(_ITetClientEvents), typeof(_ITetClientEvents_EventProvider))]
	[ComVisible(false)]
	public interface _ITetClientEvents_Event
	{
		void add_OnGazeData(_ITetClientEvents_OnGazeDataEventHandler pDelegate);
		void remove_OnGazeData(_ITetClientEvents_OnGazeDataEventHandler pDelegate);
		void add_OnCalibrationGazeData(_ITetClientEvents_OnCalibrationGazeDataEventHandler pDelegate);
		void remove_OnCalibrationGazeData(_ITetClientEvents_OnCalibrationGazeDataEventHandler pDelegate);
		void add_OnPostGazeData(_ITetClientEvents_OnPostGazeDataEventHandler pDelegate);
		void remove_OnPostGazeData(_ITetClientEvents_OnPostGazeDataEventHandler pDelegate);
		void add_OnPostCalibrationGazeData(_ITetClientEvents_OnPostCalibrationGazeDataEventHandler pDelegate);
		void remove_OnPostCalibrationGazeData(_ITetClientEvents_OnPostCalibrationGazeDataEventHandler pDelegate);
		void add_OnTrackingStarted(_ITetClientEvents_OnTrackingStartedEventHandler pDelegate);
		void remove_OnTrackingStarted(_ITetClientEvents_OnTrackingStartedEventHandler pDelegate);
		void add_OnTrackingStopped(_ITetClientEvents_OnTrackingStoppedEventHandler pDelegate);
		void remove_OnTrackingStopped(_ITetClientEvents_OnTrackingStoppedEventHandler pDelegate);
		void add_OnAddCalibrationPointStarted(_ITetClientEvents_OnAddCalibrationPointStartedEventHandler pDelegate);
		void remove_OnAddCalibrationPointStarted(_ITetClientEvents_OnAddCalibrationPointStartedEventHandler pDelegate);
		void add_OnAddCalibrationPointEnded(_ITetClientEvents_OnAddCalibrationPointEndedEventHandler pDelegate);
		void remove_OnAddCalibrationPointEnded(_ITetClientEvents_OnAddCalibrationPointEndedEventHandler pDelegate);
	}

	//
	// The coclasses' members for their event interfaces, which the runtime routes to the providers.
	//

	public partial class TetClientClass
	{
		/// <summary>
		/// The events use the dispatch delegates, while the add_ and remove_ methods below take the
		/// IUnknown delegates. A subscriber therefore selects the event interface by the delegate
		/// type it passes.
		/// </summary>
		public virtual extern event DTetClientEvents_OnGazeDataEventHandler OnGazeData;
		public virtual extern event DTetClientEvents_OnCalibrationGazeDataEventHandler OnCalibrationGazeData;
		public virtual extern event DTetClientEvents_OnPostGazeDataEventHandler OnPostGazeData;
		public virtual extern event DTetClientEvents_OnPostCalibrationGazeDataEventHandler OnPostCalibrationGazeData;
		public virtual extern event DTetClientEvents_OnTrackingStartedEventHandler OnTrackingStarted;
		public virtual extern event DTetClientEvents_OnTrackingStoppedEventHandler OnTrackingStopped;
		public virtual extern event DTetClientEvents_OnAddCalibrationPointStartedEventHandler OnAddCalibrationPointStarted;
		public virtual extern event DTetClientEvents_OnAddCalibrationPointEndedEventHandler OnAddCalibrationPointEnded;
		/// <summary>
		/// InternalCall extern methods have no C# body, and the runtime supplies their
		/// implementation.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnGazeData(_ITetClientEvents_OnGazeDataEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnGazeData(_ITetClientEvents_OnGazeDataEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnCalibrationGazeData(_ITetClientEvents_OnCalibrationGazeDataEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnCalibrationGazeData(_ITetClientEvents_OnCalibrationGazeDataEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnPostGazeData(_ITetClientEvents_OnPostGazeDataEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnPostGazeData(_ITetClientEvents_OnPostGazeDataEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnPostCalibrationGazeData(_ITetClientEvents_OnPostCalibrationGazeDataEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnPostCalibrationGazeData(_ITetClientEvents_OnPostCalibrationGazeDataEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnTrackingStarted(_ITetClientEvents_OnTrackingStartedEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnTrackingStarted(_ITetClientEvents_OnTrackingStartedEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnTrackingStopped(_ITetClientEvents_OnTrackingStoppedEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnTrackingStopped(_ITetClientEvents_OnTrackingStoppedEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnAddCalibrationPointStarted(_ITetClientEvents_OnAddCalibrationPointStartedEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnAddCalibrationPointStarted(_ITetClientEvents_OnAddCalibrationPointStartedEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnAddCalibrationPointEnded(_ITetClientEvents_OnAddCalibrationPointEndedEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnAddCalibrationPointEnded(_ITetClientEvents_OnAddCalibrationPointEndedEventHandler pDelegate);
	}

	public partial class TetCalibProcClass
	{
		/// <summary>
		/// TetCalibProcClass declares both forms: dispatch events and IUnknown-style add_ and
		/// remove_ methods.
		/// </summary>
		public virtual extern event DTetCalibProcEvents_OnCalibrationEndEventHandler OnCalibrationEnd;
		public virtual extern event DTetCalibProcEvents_OnKeyDownEventHandler OnKeyDown;
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnCalibrationEnd(_ITetCalibProcEvents_OnCalibrationEndEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnCalibrationEnd(_ITetCalibProcEvents_OnCalibrationEndEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnKeyDown(_ITetCalibProcEvents_OnKeyDownEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnKeyDown(_ITetCalibProcEvents_OnKeyDownEventHandler pDelegate);
	}

	public partial class TetTrackStatusClass
	{
		/// <summary>
		/// These two overloads differ only in delegate type, and both delegates take one int.
		/// Passing a lambda such as hr =&gt; {} directly is therefore ambiguous, so the caller must
		/// construct the intended delegate type explicitly.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnStopped(DTetTrackStatusEvents_OnStoppedEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnStopped(DTetTrackStatusEvents_OnStoppedEventHandler pDelegate);
		/// <summary>
		/// The IUnknown overload pairs with _ITetTrackStatusEvents_Event.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void add_OnStopped(_ITetTrackStatusEvents_OnStoppedEventHandler pDelegate);
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void remove_OnStopped(_ITetTrackStatusEvents_OnStoppedEventHandler pDelegate);
	}
}
