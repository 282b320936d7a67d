/*
 * Declares the COM interop surface of an eye-tracking component: each class marked ComImport with
 * a Guid is created as the registered COM object when constructed with new, and each of its extern
 * InternalCall methods is forwarded to that object rather than run as managed code. Structs use
 * sequential layout with explicit Pack values so their fields line up byte for byte with the
 * native structures passed by value or by ref. Enums mirror native constants, including the
 * HRESULT codes a failed call reports. A failing call surfaces in .NET as a COMException whose
 * ErrorCode can be cast to TetHResults. Gaze samples and calibration progress come back through
 * the event interfaces and the delegates declared for them.
 */
namespace TetComp
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// The enumeration defines the available calibration points for calibration process.
	/// </summary>
	public enum TetNumCalibPoints
	{
		/// <summary>
		/// The numeric value is an ordinal, not the point count. Casting TetNumCalibPoints_2 to int
		/// gives 1, so code that needs the count must map each member itself rather than use the
		/// value. There is no member for 0, so default(TetNumCalibPoints) is not a named member,
		/// and Enum.IsDefined returns false for it.
		/// </summary>
		TetNumCalibPoints_2 = 1,
		/// <summary>
		/// Value 2 is the second ordinal. Converting this member with (int) yields 2, not the 5 in
		/// its name, so the value must not be used as a loop bound over calibration points.
		/// </summary>
		TetNumCalibPoints_5 = 2,
		/// <summary>
		/// Last ordinal, value 3. Any int above 3, or 0, cast to this enum yields an unnamed value
		/// that no switch over these members will match.
		/// </summary>
		TetNumCalibPoints_9 = 3,
	}
	
	/// <summary>
	/// The enumeration defines the result codes for some HRESULT values.
	/// </summary>
	public enum TetHResults
	{
		/// <summary>
		/// HRESULT defines that the method is successful.
		/// </summary>
		ITF_S_OK = 0,
		/// <summary>
		/// HRESULT defines that the method fails.
		/// </summary>
		ITF_E_FAIL = -2147467259,
		/// <summary>
		/// HRESULT defines that the client software isn't connected with the server.
		/// </summary>
		ITF_E_TET_SERVERISNOTCONNECTED = -2147220991,
		/// <summary>
		/// HRESULT defines that the manager can't initialize the network connection to the server.
		/// </summary>
		ITF_E_TET_SERVERCOMMUNICATION = -2147220990,
		/// <summary>
		/// HRESULT defines that the manager can't open a datafile.
		/// </summary>
		ITF_E_TET_FILEOPEN = -2147220989,
		/// <summary>
		/// HRESULT defines that the manager can't read a gaze sample from the file.
		/// </summary>
		ITF_E_TET_FILEREAD = -2147220988,
		/// <summary>
		/// HRESULT defines that an internal server process has been failed.
		/// </summary>
		ITF_E_TET_INTERNAL = -2147220987,
		/// <summary>
		/// HRESULT defines that an internal code can't allocate memory.
		/// </summary>
		ITF_E_TET_MEMORY = -2147220986,
		/// <summary>
		/// HRESULT defines that the server can't find a camera or that it has lost the camera.
		/// </summary>
		ITF_E_TET_CAMERA = -2147220985,
		/// <summary>
		/// HRESULT defines that the server can't find any diode device or that it has lost the device.
		/// </summary>
		ITF_E_TET_DIODE = -2147220984,
		/// <summary>
		/// HRESULT defines that the server has been already locked by another client software.
		/// </summary>
		ITF_E_TET_LOCKEDSYSTEM = -2147220983,
		/// <summary>
		/// HRESULT defines that a calibration dataset is incompatible with the current eyetracking server.
		/// </summary>
		ITF_E_TET_CALIBINCOMPATIBLEDATAFORMAT = -2147220982,
		/// <summary>
		/// HRESULT defines that a calibration dataset can't provide a reliable calibration because the goodness factor is too low.
		/// </summary>
		ITF_E_TET_CALIBINSUFFICIENTDATA = -2147220981,
		/// <summary>
		/// HRESULT defines that the TET component can't perform a recalibration because the server can't provide a calibration reset it.
		/// </summary>
		ITF_E_TET_CALIBNODATASET = -2147220980,
		/// <summary>
		/// HRESULT defines that TET component is in an inconsistent state.
		/// </summary>
		ITF_E_TET_INVALIDSTATE = -2147220979,
		/// <summary>
		/// The TET server codes run from ITF_E_TET_SERVERISNOTCONNECTED = 0x80040201 upward in
		/// steps of one. This member is 0x8004020E. The values are negative because the severity
		/// bit is set: 0x80040000 read as a signed int is -2147221504, and adding 0x20E (526) gives
		/// -2147220978. To match it against a caught COMException, cast ErrorCode with
		/// (TetHResults)ex.ErrorCode.
		/// </summary>
		ITF_E_TET_INCOMPATIBLESERVERVERSION = -2147220978,
		/// <summary>
		/// This is 0x8004020F (-2147221504 + 527), the highest code in the contiguous server block
		/// that starts at 0x80040201. A new server code would take the next hex value, 0x80040210,
		/// so it does not collide with this member.
		/// </summary>
		ITF_E_TET_UNKNOWNORINVALIDPARAMETER = -2147220977,
		/// <summary>
		/// HRESULT defines that the TET component has been already connected with the server.
		/// </summary>
		ITF_E_CLIENT_CONNECTED = -2147220864,
		/// <summary>
		/// HRESULT defines that the TET component isn't actually connected with the server.
		/// </summary>
		ITF_E_CLIENT_NOTCONNECTED = -2147220863,
		/// <summary>
		/// HRESULT defines that the StopTracking method returns this code because the server interrupts the actual tracking process.
		/// </summary>
		ITF_E_CLIENT_STOPTRACKING = -2147220862,
		/// <summary>
		/// HRESULT defines that the TET component detects a fatal error.
		/// </summary>
		ITF_E_CLIENT_FATALINTERNALERROR = -2147220861,
		/// <summary>
		/// HRESULT defines that an internal operation of the TET component has timed out.
		/// </summary>
		ITF_E_CLIENT_INTERNALTIMEOUT = -2147220860,
		/// <summary>
		/// The client codes start at ITF_E_CLIENT_CONNECTED = 0x80040280 (-2147221504 + 640). This
		/// member is 0x80040285, since -2147221504 + 645 = -2147220859. It has no summary, so its
		/// meaning can only be taken from where the native component returns it.
		/// </summary>
		ITF_E_CLIENT_ASYNCSTATE = -2147220859,
		/// <summary>
		/// This member is 0x80040286 (-2147221504 + 646) in the client block. A caller comparing
		/// ex.ErrorCode against it must use the signed int form shown here, not the unsigned hex
		/// literal, which would not fit in int without an unchecked cast.
		/// </summary>
		ITF_E_CLIENT_TTIMENOTSUPPORTED = -2147220858,
		/// <summary>
		/// HRESULT defines that the TET component is already in a tracking mode.
		/// </summary>
		ITF_E_CLIENT_TRACKING = -2147220857,
		/// <summary>
		/// HRESULT defines that the TET component isn't in a tracking mode.
		/// </summary>
		ITF_E_CLIENT_NOTTRACKING = -2147220856,
		/// <summary>
		/// HRESULT defines that the TrackStatus parameter is invalid.
		/// </summary>
		ITF_E_TRACKSTATUS_INVALIDPARAMETER = -2147220608,
		/// <summary>
		/// HRESULT defines that the TrackStatus class has a serious error.
		/// </summary>
		ITF_E_TRACKSTATUS_FATALINTERNALERROR = -2147220607,
		/// <summary>
		/// HRESULT defines that the TetCalibProc is already calibrating.
		/// </summary>
		ITF_E_CALIBPROC_ISCALIBRATING = -2147220480,
		/// <summary>
		/// HRESULT defines that the TetCalibProc isn't calibrating.
		/// </summary>
		ITF_E_CALIBPROC_ISNOTCALIBRATING = -2147220479,
		/// <summary>
		/// HRESULT defines that the TetCalibProc can't find the calibration monitor.
		/// </summary>
		ITF_E_CALIBPROC_MONITORNOTFOUND = -2147220478,
		/// <summary>
		/// HRESULT defines that the TetCalibProc.Windows is already visible.
		/// </summary>
		ITF_E_CALIBPROC_WINDOWVISIBLE = -2147220477,
		/// <summary>
		/// HRESULT defines that the TetCalibProc.Window isn't visible.
		/// </summary>
		ITF_E_CALIBPROC_WINDOWNOTVISIBLE = -2147220476,
		/// <summary>
		/// HRESULT defines that the parameter of the method is invalid.
		/// </summary>
		ITF_E_CALIBPROC_INVALIDPARAMETER = -2147220475,
		/// <summary>
		/// HRESULT defines that the calibration class can't perform the method in the actual state.
		/// </summary>
		ITF_E_CALIBPROC_INVALIDOPERATION = -2147220474,
		/// <summary>
		/// HRESULT defines that the calibration class detects a fatal error.
		/// </summary>
		ITF_E_CALIBPROC_FATALINTERNALERROR = -2147220473,
		/// <summary>
		/// HRESULT defines that the filter process can't calibrate the given dataset.
		/// </summary>
		ITF_E_CALIBPROC_CALIBRES_FAILED = -2147220472,
		/// <summary>
		/// HRESULT defines that the actual calibration process has been interrupted.
		/// </summary>
		ITF_E_CALIBPROC_CALIBRES_INTERRUPTED = -2147220471,
		/// <summary>
		/// HRESULT defines that the TetCalibPlot.Manager property has been not set.
		/// </summary>
		ITF_E_CALIBPLOT_MANAGERNOTSET = -2147220352,
		/// <summary>
		/// HRESULT defines that the parameter of the method is invalid.
		/// </summary>
		ITF_E_CALIBPLOT_INVALIDPARAMETER = -2147220351,
		/// <summary>
		/// HRESULT defines that the calibrationplot class detects a fatal error.
		/// </summary>
		ITF_E_CALIBPLOT_FATALINTERNALERROR = -2147220350,
		/// <summary>
		/// The calibration manager block starts here at 0x80040500 (-2147221504 + 1280). Each
		/// component has its own block: client 0x80040280, track status 0x80040380, calibration
		/// process 0x80040400, calibration plot 0x80040480, calibration manager 0x80040500. For
		/// example, ITF_E_CALIBPLOT_INVALIDPARAMETER = -2147220351 is -2147221504 + 1153 =
		/// 0x80040481, which is inside the plot block. A code's block therefore shows which
		/// component raised it.
		/// </summary>
		ITF_E_CALIBMANAGER_CALIBNOTINIT = -2147220224,
		/// <summary>
		/// HRESULT defines that the parameter of the method is invalid.
		/// </summary>
		ITF_E_CALIBMANAGER_INVALIDPARAMETER = -2147220223,
		/// <summary>
		/// HRESULT defines that the calibration manager detects a fatal error.
		/// </summary>
		ITF_E_CALIBMANAGER_FATALINTERNALERROR = -2147220222,
	}
	
	
	/// <summary>
	/// The enumeration defines the available calibration types.
	/// </summary>
	public enum TetCalibType
	{
		/// <summary>
		/// The constant defines that the calibration type is a fresh calibration process that replaces an existing calibration.
		/// </summary>
		TetCalibType_Calib = 1,
		/// <summary>
		/// The constant defines that the calibration process is only a simple correction to an existing calibration.
		/// </summary>
		TetCalibType_Recalib = 2,
	}
	
	/// <summary>
	/// The struct represents a geometric 2D point on the display.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=8)]
	public struct TetPointD
	{
		/// <summary>
		/// The x-coordinate of the 2D point.
		/// </summary>
		public double x;
		/// <summary>
		/// The y-coordinate of the 2D point.
		/// </summary>
		public double y;
	}
	
	/// <summary>
	/// The struct represents a geometric rectangle area.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct TetRectF
	{
		/// <summary>
		/// The left x-coordinate of the rectangle.
		/// </summary>
		public float left;
		/// <summary>
		/// The top y-coordinate of the rectangle.
		/// </summary>
		public float top;
		/// <summary>
		/// The right x-coordinate of the rectangle.
		/// </summary>
		public float right;
		/// <summary>
		/// The bottom y-coordinate of the rectangle.
		/// </summary>
		public float bottom;
	}
	
	/// <summary>
	/// The class implements a helpful GazeDataReceiver subclass for TET client applications.Most TET client applications need only this class to handle the client/server interface.
	/// </summary>
	[ComImport()]
	[ComSourceInterfaces("TetComp.DTetClientEvents\0TetComp._ITetClientEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FAggregatable)]
	[Guid("70ECAE0E-5E78-430D-9ED5-B3C047B339F6")]
	[ClassInterface(ClassInterfaceType.None)]
	public partial class TetClientClass : ITetClient, TetClient, DTetClientEvents_Event, _ITetClientEvents_Event
	{
		/// <summary>
		/// The method connects the TET client program with the eyetracking server.
		/// </summary>
		///
		/// <param name="bstrServerAddress">
		/// [in] The network address of the server.
		/// </param>
		/// 
		/// <param name="portNumber">
		/// [in] The network port of the server.
		/// </param>
		/// 
		/// <param name="syncMode">
		/// [in] The synchronization mode of the manager.
		/// </param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Connect([In, MarshalAs(UnmanagedType.BStr)] string bstrServerAddress, [In] int portNumber, [In] TetSynchronizationMode syncMode);

		/// <summary>
		/// The method disconnects the TET client program from the eyetracking server.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Disconnect();

		/// <summary>
		/// The StartTracking method starts shipping the GazeData calculated by the eyetracking server to the GazeDataREceiver and registered eyetracking subscribers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartTracking();

		/// <summary>
		/// The method stops the tracking process.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StopTracking();

		/// <summary>
		/// The LoadCalibrationFromFile method reads a calibration data set from a TTF file and sets calibration data set in the server as the actual calibration data.
		/// </summary>
		/// 
		/// <param name="bstrFile">
		/// [in] The absolute path name of the calibration data file.
		/// </param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LoadCalibrationFromFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFile);

		/// <summary>
		/// The SaveCalibrationToFile method sets the actual calibration data calculated by the AddCalibrationPoint method as actual calibration data in the server and that use them to save the data into a TTF file.
		/// </summary>
		/// 
		/// <param name="bstrFile">
		/// [in] The absolute path name of the file.
		/// </param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SaveCalibrationToFile([In, MarshalAs(UnmanagedType.BStr)] string bstrFile);

		/// <summary>
		/// The GetCalibrationResult method reads a calibration data set from a TTF file and sends a dataset of TetCalibAnalyzeData objects calculated by this dataset value to TetCalibPlot subscribers.
		/// </summary>
		/// 
		/// <param name="bstrFile">
		/// [in] The absolute path name of the calibration data file.
		/// </param>
		/// 
		/// <retval>
		/// [out] An array of TetCalibAnalyzeData objects that include analysis information about the stored calibration.
		/// </retval>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern TetCalibAnalyzeDataArray GetCalibrationResult([In, MarshalAs(UnmanagedType.BStr)] string bstrFile);

		/// <summary>
		/// The AddCalibrationPoint method defines a calibration process point in the given display coordinates on the calibration display, draws these positions at the calibration monitor, collects the gaze data of this positions and calculates a calibration data.
		/// </summary>
		/// 
		/// <param name="x">
		/// [in] The theoretical x-coordinate of the calibration point on the calibration display.
		/// </param>
		/// 
		/// <param name="y">
		/// [in] The theoretical y-coordinate of the calibration point on the calibration display.
		/// </param>
		/// 
		/// <param name="numGoodSamples">
		/// [in] Number of samples.
		/// </param>
		/// 
		/// <param name="block">
		/// [in] The method returns only if the calibration process is finished.
		/// </param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddCalibrationPoint([In] float x, [In] float y, [In] int numGoodSamples, [In] bool block);

		/// <summary>
		/// The CalculateAndSetCalibration method calculates the calibration process from previously added points using the selected calibration method and use them as actual calibration data in the server.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CalculateAndSetCalibration();

		/// <summary>
		/// The ClearCalibration method removes all the points to calibrate in the server.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearCalibration();

		/// <summary>
		/// The RemoveCalibrationPoints method removes points in a specific area.
		/// </summary>
		/// 
		/// <param name="eye">
		/// [in] TetEye_Left : Removing points actual of the left eye calibration data set.
		/// TetEye_Right : Removing points actual of the right eye calibration data set.
		/// TetEye_Both : Removing points calculated using the calibration data of both eyes.
		/// </param>
		/// 
		/// <param name="x">
		/// [in] The horizontal screen coordinate of the center.
		/// </param>
		/// 
		/// <param name="y">
		/// [in] The vertical screen coordinate of the center.
		/// </param>
		/// 
		/// <param name="radius">
		/// [in] The radius of the cirlce, in pixels.
		/// </param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveCalibrationPoints([In] TetComp.TetEye eye, [In] float x, [In] float y, [In] float radius);

		/// <summary>
		/// The InterruptAddCalibrationPoint method interrupts an actual calibration process that has been initialized by AddCalibrationPoint with block = false.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InterruptAddCalibrationPoint();

		/// <summary>
		/// The GetNumPendingPostGazeData method returns the number of pending post gaze data.
		/// </summary>
		/// <retval>
		/// [out] Number of remaining post gaze data, that means the number of objects in the buffer of the manager.
		/// </retval>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int GetNumPendingPostGazeData();

		/// <summary>
		/// The GetSerialNumber method returns the hardware serial number of the diode controller and the camera.
		/// </summary>
		/// 
		/// <param name="pSerialDiodeController">
		/// [out] The hardware serial number of the diode controller.
		/// </param>
		/// 
		/// <param name="pSerialCamera">
		/// [out] The hardware serial number of the camera.
		/// </param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSerialNumber([MarshalAs(UnmanagedType.BStr)] out string pSerialDiodeController, [MarshalAs(UnmanagedType.BStr)] out string pSerialCamera);

		/// <summary>
		/// The PerformSystemCheck method checks the server system.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PerformSystemCheck();

		/// <summary>
		/// Returns the current date and time at the server system.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern TetTimeStamp GetTimeStamp();
	}
	
	/// <summary>
	/// The TetCalibProcClass class implements a calibration process sub-class for TET client applications.The subclass visualizes points to measure on the calibration display and calculates a calibration analysis from the measured calibration data.
	/// </summary>
	[ComImport()]
	[ComSourceInterfaces("TetComp.DTetCalibProcEvents\0TetComp._ITetCalibProcEvents\0\0")]
	[Guid("C4EE4778-F8E4-45C5-85CD-6A1E8A0D14C9")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public partial class TetCalibProcClass : ITetCalibProc, TetCalibProc, TetComp.DTetCalibProcEvents_Event, _ITetCalibManagerEvents, _ITetCalibProcEvents_Event
	{
		/// <summary>
		/// The method connects the TetCalibProc class with the eyetracking server.
		/// </summary>
		///
		/// <param name="bstrServerAddress">
		/// [in] The network address of the server.
		/// </param>
		/// 
		/// <param name="portNumber">
		/// [in] The network port of the server.
		/// </param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Connect([In, MarshalAs(UnmanagedType.BStr)] string bstrServerAddress, [In] int portNumber);

		/// <summary>
		/// The method disconnects the TetCalibProc class from the eyetracking server.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Disconnect();

		/// <summary>
		/// The StartCalibration method starts a calibration process.
		/// </summary>
		/// 
		/// <param name="calibType">
		/// [in] The calibration type of the calibration process.
		/// </param>
		/// 
		/// <param name="randomizePointOrder">
		/// [in] True indicates that the measuring points use a random order, false indicates that the measuring points use a sequential order.
		/// </param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartCalibration([In] TetCalibType calibType, [In] bool randomizePointOrder);

		/// <summary>
		/// The ContinueCalibration method continues calibration process.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ContinueCalibration();

		/// <summary>
		/// The method interrupts an actual calibration process.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InterruptCalibration();
		
		/// <summary>
		/// The OnPointProcessed method sends a _ITetCalibManager::OnPointProcessed event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnPointProcessed([In, MarshalAs(UnmanagedType.Error)] int hr);

		/// <summary>
		/// The OnCalibrationProcessEnded method sends a _ITetCalibManager::OnCalibrationProcessEnded event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnCalibrationProcessEnded([In, MarshalAs(UnmanagedType.Error)] int hr);

		/// <summary>
		/// The OnCalibrationSet method sends a _ITetCalibManager::OnCalibrationSeted event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnCalibrationSet();

		/// <summary>
		/// The OnCalibPointsChanged method sends a _ITetCalibManager::OnCalibPointsChanged event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnCalibPointsChanged();

		/// <summary>
		/// The OnRecalibPointsChanged method sends a _ITcalibManager::OnReacalibPointChanged event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnRecalibPointsChanged();

		/// <summary>
		/// The OnRemovePointsChanged method sends a _ITcalibManager::OnRemovePointChanged event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnRemovePointsChanged();
	}

	/// <summary>
	/// The class encapsulates a gaze sample.
	/// </summary>
	[ComImport()]
	[Guid("39891258-8428-47E9-A02A-B93A1F52F02A")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class TetGazeDataHolderClass : ITetGazeDataHolder, TetGazeDataHolder
	{
		/// <summary>
		/// The method sets a gaze sample to the class interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void SetGazeData([In] ref TetGazeData pGazeData);

		/// <summary>
		/// The method reads a complete gaze sample from the class interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern TetGazeData GetGazeData();
	}
	
	/// <summary>
	/// The struct defines a timestamp.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct TetTimeStamp
	{
		/// <summary>
		/// The timestamp seconds field.
		/// </summary>
		public int second;
		/// <summary>
		/// The timestamp microseconds field.
		/// </summary>
		public int microsecond;
	}
	
	/// <summary>
	/// The struct defines a date and time.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=2)]
	public struct TetTime
	{
		/// <summary>
		/// The year field.
		/// </summary>
		public short year;
		/// <summary>
		/// The month field.
		/// </summary>
		public short month;
		/// <summary>
		/// The day of week field.
		/// </summary>
		public short dayofweek;
		/// <summary>
		/// The day field.
		/// </summary>
		public short day;
		/// <summary>
		/// The hour field.
		/// </summary>
		public short hour;
		/// <summary>
		/// The minute field.
		/// </summary>
		public short minute;
		/// <summary>
		/// The second field.
		/// </summary>
		public short second;
		/// <summary>
		/// The milliseconds field.
		/// </summary>
		public short milliseconds;
	}
	
	/// <summary>
	/// The class implements a supportive class to handle timestamps.
	/// </summary>
	[ComImport()]
	[Guid("2611A9F7-CC04-410D-BD4A-396D3054CD21")]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class TetTimeUtilitiesClass : ITetTimeUtilities, TetTimeUtilities
	{
		/// <summary>
		/// The ElapsedTime method calculates an elapsed time between to timestamps, the result value is also an timestamp which defines the difference time.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern TetTimeStamp ElapsedTime([In] ref TetTimeStamp pStart, [In] ref TetTimeStamp pStop);

		/// <summary>
		/// The AddTime method adds two timestamps, the return value is an additionally timestamp.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern TetTimeStamp AddTime([In] ref TetTimeStamp pTime1, [In] ref TetTimeStamp pTime2);

		/// <summary>
		/// The AverageTime method calculates the average time from two timestamps, the return value is a new and half timestamp.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern TetTimeStamp AverageTime([In] ref TetTimeStamp pTime1, [In] ref TetTimeStamp pTime2);
	
		/// <summary>
		/// The method compares two timestamps.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int Compare([In] ref TetTimeStamp pTime1, [In] ref TetTimeStamp pTime2);
		
		/// <summary>
		/// The method returns the current local system time as an TetTime struct.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern TetTime GetCurrentTime();
	}
	
	/// <summary>
	/// The GazeData struct defines a single time instance that contains an x, y, left and right timestamp and left and right pupil diameter.
	/// </summary>
	[Guid("9FF3E213-19E2-45AA-9212-61CEE5215620")]
	[StructLayout(LayoutKind.Sequential, Pack=4)]
	public struct TetGazeData
	{
		/// <summary>
		/// The field defines the left eye timestamp sec value of the gaze data.
		/// </summary>
		public int timestamp_sec;
		/// <summary>
		/// The field defines the left eye timestamp microsec value of thegaze data.
		/// </summary>
		public int timestamp_microsec;
		/// <summary>
		/// The field defines the left eye horizontal position value of the gaze data.
		/// </summary>
		public float x_gazepos_lefteye;
		/// <summary>
		/// The field defines the left eye vertical position value of the gaze data.
		/// </summary>
		public float y_gazepos_lefteye;
		/// <summary>
		/// The field defines the left eye horizontal position value of the gaze data.
		/// </summary>
		public float x_camerapos_lefteye;
		/// <summary>
		/// The field defines the left eye vertical position value of the gaze data.
		/// </summary>
		public float y_camerapos_lefteye;
		/// <summary>
		/// The field defines the left eye pupil diameter value of the gaze data.
		/// </summary>
		public float diameter_pupil_lefteye;
		/// <summary>
		/// The field defines the left eye position value of the gaze data.
		/// </summary>
		public float distance_lefteye;
		/// <summary>
		/// The field defines the validity value of the left eye in the gaze data.
		/// </summary>
		public int validity_lefteye;
		/// <summary>
		/// The field defines the right eye horizontal position value of the gaze data.
		/// </summary>
		public float x_gazepos_righteye;
		/// <summary>
		/// The field defines the right eye vertical position value of the gaze data.
		/// </summary>
		public float y_gazepos_righteye;
		/// <summary>
		/// The field defines the right eye horizontal position value of the gaze data.
		/// </summary>
		public float x_camerapos_righteye;
		/// <summary>
		/// The field defines the right eye vertical position value of the gaze data.
		/// </summary>
		public float y_camerapos_righteye;
		/// <summary>
		/// The field defines the right eye pupil diameter value of the gaze data.
		/// </summary>
		public float diameter_pupil_righteye;
		/// <summary>
		/// The field defines the right eye position value of the gaze data.
		/// </summary>
		public float distance_righteye;
		/// <summary>
		/// The field defines the validity value of the right eye in the gaze data.
		/// </summary>
		public int validity_righteye;
	}
	
	/// <summary>
	/// The enumeration defines the delivery mode of a gaze data sample.
	/// </summary>
	public enum TetGazeDataDelivery
	{
		/// <summary>
		/// Value 2. The members are not contiguous: 0, 1 and 3 are unnamed, and
		/// default(TetGazeDataDelivery) is 0. A value received from native code has to be compared
		/// against these exact constants, not treated as an index.
		/// </summary>
		TetGazeDataDelivery_RealTime = 2,
		/// <summary>
		/// Value 4. TetClientClass.GetNumPendingPostGazeData and the OnPostGazeData and
		/// OnPostCalibrationGazeData callbacks of TetTrackStatusClass deal with this post-delivery
		/// path, while OnGazeData and OnCalibrationGazeData handle samples as they arrive.
		/// </summary>
		TetGazeDataDelivery_Post = 4,
	}
	
	/// <summary>
	/// The enumeration defines the available synchronization modes for TET client software.
	/// </summary>
	public enum TetSynchronizationMode
	{
		/// <summary>
		/// The constant defines that the synchronization mode is the local real time clock.
		/// </summary>
		TetSynchronizationMode_None = 1,
		/// <summary>
		/// The constant defines that the synchronization mode is the server (TetServer) real time clock.
		/// </summary>
		TetSynchronizationMode_Server = 2,
		/// <summary>
		/// The constant defines that the synchronization mode is the accumulated timestamp time of the gaze data samples.
		/// </summary>
		TetSynchronizationMode_Local = 3,
	}
	
	/// <summary>
	/// The interface defines the events of the calibration manager.
	/// </summary>
	[ComImport()]
	[Guid("F5A7B3B4-E6F9-4B42-91DA-E8BCFB0D7395")]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface _ITetCalibManagerEvents
	{
		/// <summary>
		/// The method sends a _ITetCalibManager::OnPointProcessed event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		void OnPointProcessed([In, MarshalAs(UnmanagedType.Error)] int hr);

		/// <summary>
		/// The method sends a _ITetCalibManager::OnCalibrationProcessEnded event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		void OnCalibrationProcessEnded([In, MarshalAs(UnmanagedType.Error)] int hr);

		/// <summary>
		/// The method sends a _ITetCalibManager::OnCalibrationSeted event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		void OnCalibrationSet();

		/// <summary>
		/// The method sends a _ITetCalibManager::OnCalibPointsChanged event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		void OnCalibPointsChanged();

		/// <summary>
		/// The method sends a _ITcalibManager::OnReacalibPointChanged event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		void OnRecalibPointsChanged();

		/// <summary>
		/// The method sends a _ITcalibManager::OnRemovePointChanged event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		void OnRemovePointsChanged();
	}

	/// <summary>
	/// Handler type matching _ITetCalibManagerEvents.OnPointProcessed. The hr argument is marked
	/// UnmanagedType.Error, so it carries an HRESULT: 0 equals ITF_S_OK, and a negative value is a
	/// failure that can be cast to TetHResults to find its name. ComVisible(false) keeps this
	/// managed-only delegate out of anything exported back to COM, because it exists only to wire
	/// .NET handlers to the event.
	/// </summary>
	[ComVisible(false)]
	public delegate void _ITetCalibManagerEvents_OnPointProcessedEventHandler([In, MarshalAs(UnmanagedType.Error)] int hr);

	/// <summary>
	/// Handler type for OnCalibrationProcessEnded. Like OnPointProcessed it receives an HRESULT as
	/// an int, so a handler should test hr &lt; 0 for failure rather than hr != 0. That way success
	/// codes other than ITF_S_OK, which are non-negative, are not treated as errors.
	/// </summary>
	[ComVisible(false)]
	public delegate void _ITetCalibManagerEvents_OnCalibrationProcessEndedEventHandler([In, MarshalAs(UnmanagedType.Error)] int hr);

	/// <summary>
	/// Parameterless handler for OnCalibrationSet. It carries no result, so a handler that needs
	/// the new calibration state must query the component itself after the event arrives.
	/// </summary>
	[ComVisible(false)]
	public delegate void _ITetCalibManagerEvents_OnCalibrationSetEventHandler();

	/// <summary>
	/// Parameterless handler for OnCalibPointsChanged. The event tells only that the calibration
	/// point set changed, not which points changed, so a listener has to re-read the set it depends
	/// on.
	/// </summary>
	[ComVisible(false)]
	public delegate void _ITetCalibManagerEvents_OnCalibPointsChangedEventHandler();

	/// <summary>
	/// Parameterless handler for OnRecalibPointsChanged. Its signature matches the corresponding
	/// method of _ITetCalibManagerEvents exactly, which a delegate bound to a COM event must do.
	/// </summary>
	[ComVisible(false)]
	public delegate void _ITetCalibManagerEvents_OnRecalibPointsChangedEventHandler();

	/// <summary>
	/// Parameterless handler for OnRemovePointsChanged, the last of the six delegates that mirror
	/// _ITetCalibManagerEvents one for one. TetCalibProcClass implements that interface directly,
	/// so its own methods of the same names share these signatures.
	/// </summary>
	[ComVisible(false)]
	public delegate void _ITetCalibManagerEvents_OnRemovePointsChangedEventHandler();

	/// <summary>
	/// An IUnknown-based event interface, hidden from type-library browsers by FHidden. It has a
	/// single member, and it passes the plot object as an argument. As a result one handler can
	/// serve several plots and tell them apart by the pTetCalibPlot it receives.
	/// </summary>
	[ComImport()]
	[Guid("147ECF08-75BE-49EB-8DF1-D6EC620E35CC")]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface _ITetCalibPlotEvents
	{
		/// <summary>
		/// FSource marks this member as part of an event source interface rather than a method a
		/// client calls. The plot argument is marshalled as an interface pointer, so the handler
		/// receives the live COM object, not a copy of its data.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnSelectedPointsChanged([In, MarshalAs(UnmanagedType.Interface)] ITetCalibPlot pTetCalibPlot);
	}
	
	/// <summary>
	/// Managed handler type for OnSelectedPointsChanged with the same single interface-pointer
	/// parameter. ComVisible(false) keeps it out of any exported type library.
	/// </summary>
	[ComVisible(false)]
	public delegate void _ITetCalibPlotEvents_OnSelectedPointsChangedEventHandler([In, MarshalAs(UnmanagedType.Interface)] ITetCalibPlot pTetCalibPlot);

	/// <summary>
	/// Event source interface of the calibration process. TetCalibProcClass lists
	/// _ITetCalibProcEvents in its ComSourceInterfaces attribute, so these two members are the
	/// events a .NET client can subscribe to on that class. Being IUnknown-based, the interface is
	/// called through its vtable in declaration order, so the two methods must stay in this order.
	/// </summary>
	[ComImport()]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("F36C6983-90AA-4A5E-9212-0C00B509B7FD")]
	public interface _ITetCalibProcEvents
	{
		/// <summary>
		/// Raised when a calibration started with TetCalibProcClass.StartCalibration finishes. The
		/// hr argument is an HRESULT: 0 (ITF_S_OK) reports success, and a negative value can be
		/// cast to TetHResults, whose ITF_E_CALIBPROC_* members form the block 0x80040400 to
		/// 0x80040409.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnCalibrationEnd([In, MarshalAs(UnmanagedType.Error)] int hr);

		/// <summary>
		/// Reports a key press as a plain 32-bit int with no marshalling attribute, since int maps
		/// directly to the native 32-bit integer. The handler receives the code by value and cannot
		/// change it.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnKeyDown([In] int virtualKeyCode);
	}
	
	/// <summary>
	/// Managed handler for OnCalibrationEnd. Its hr parameter keeps the UnmanagedType.Error
	/// marshalling of the interface method so the two signatures match exactly.
	/// </summary>
	[ComVisible(false)]
	public delegate void _ITetCalibProcEvents_OnCalibrationEndEventHandler([In, MarshalAs(UnmanagedType.Error)] int hr);
	
	/// <summary>
	/// Managed handler for OnKeyDown, taking the key code as an int in the same form as the
	/// interface method.
	/// </summary>
	[ComVisible(false)]
	public delegate void _ITetCalibProcEvents_OnKeyDownEventHandler([In] int virtualKeyCode);
	
	/// <summary>
	/// The enumeration defines the available eye selectors in different subclasses.
	/// </summary>
	public enum TetEye
	{
		/// <summary>
		/// The constant selects the left eye.
		/// </summary>
		TetEye_Left = 1,
		/// <summary>
		/// The constant selects the right eye.
		/// </summary>
		TetEye_Right = 2,
		/// <summary>
		/// The constant selects both eyes.
		/// </summary>
		TetEye_Both = 3,
	}
	
	/// <summary>
	/// The enumeration defines some TET specific constants.
	/// </summary>
	public enum TetConstants
	{
		/// <summary>
		/// The port of the server.It must be match with the server settings.
		/// </summary>
		TetConstants_DefaultServerPort = 4455,
	}
	/// <summary>
	/// A COM-created collection of TetPointD values. TetPointD is two doubles in sequential layout
	/// with Pack 8, 16 bytes in all, and that layout must match the native point exactly or every
	/// element passed by value is misread. The class implements the TetPointDArray interface, so an
	/// instance can be passed to AddArray of another instance.
	/// </summary>
	[ComImport()]
	[Guid("B8EAC471-DA53-49B5-930C-55476F4F17EC")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class TetPointDArrayClass : ITetPointDArray, TetPointDArray
	{
		/// <summary>
		/// Passes the point by value, so the collection receives the coordinates at the time of the
		/// call. Changing the caller's struct afterwards does not affect the stored element.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Add([In] TetPointD point);
		
		/// <summary>
		/// Takes the point to remove by value, the same way Add does. Both coordinates are doubles,
		/// so the point is identified by its full 16-byte value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Remove([In] TetPointD point);
		
		/// <summary>
		/// Clears the collection through the COM object. It takes no arguments and returns nothing,
		/// so a failure shows up only as an exception raised by the interop call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clear();
		
		/// <summary>
		/// Returns a copy of the element at the given int index, so changing the returned struct
		/// does not change the stored point. The index is passed straight to the native object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern TetPointD GetAt([In] int index);
		
		/// <summary>
		/// Takes the other array as an interface pointer, so any object implementing TetPointDArray
		/// can be passed, including another TetPointDArrayClass instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddArray([In, MarshalAs(UnmanagedType.Interface)] TetPointDArray pArray);
	}
	
	/// <summary>
	/// The class implements a track status subclass for TET client applications.
	/// </summary>
	[ComImport()]
	[ComSourceInterfaces("TetComp.DTetTrackStatusEvents\0TetComp._ITetTrackStatusEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("8B3E9D89-36A1-4621-8945-4D4A9D0FE705")]
	[ClassInterface(ClassInterfaceType.None)]
	public partial class TetTrackStatusClass : IDispTetTrackStatus, TetTrackStatus, DTetTrackStatusEvents_Event, ITetTrackStatus, TetComp._ITetClientEvents, _ITetTrackStatusEvents_Event
	{
		/// <summary>
		/// The method connects the TET client program with the eyetracking server.
		/// </summary>
		///
		/// <param name="bstrServerAddress">
		/// [in] The network address of the server.
		/// </param>
		/// 
		/// <param name="portNumber">
		/// [in] The network port of the server.
		/// </param>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Connect([In, MarshalAs(UnmanagedType.BStr)] string bstrServerAddress, [In] int portNumber);

		/// <summary>
		/// The method disconnects the TET client program from the eyetracking server.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Disconnect();

		/// <summary>
		/// The method starts the tracking process.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Start();

		/// <summary>
		/// The method stops the tracking process.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Stop();
		
		/// <summary>
		/// The method sends a _ITetClient::OnGazeData event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnGazeData([In] ref TetGazeData gazeData);
		
		/// <summary>
		/// The method sends a _ITetClient::OnCalibrationGazeData event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnCalibrationGazeData([In] ref TetGazeData gazeData);
		
		/// <summary>
		/// The method sends a _ITetClient::OnPostGazeData event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnPostGazeData([In] ref TetGazeData gazeData);
		
		/// <summary>
		/// The method sends a _ITetClient::OnPostCalibrationGazeData event to active event subscribers of this eyetracking server class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnPostCalibrationGazeData([In] ref TetGazeData gazeData);

		/// <summary>
		/// The method sends a _ITetClient_OnTrackingStarted event to the associated TetClient class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnTrackingStarted();

		/// <summary>
		/// The method sends a _ITetClient_OnTrackingStopped event to the associated TetClient class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnTrackingStopped([In, MarshalAs(UnmanagedType.Error)] int hr);
		
		/// <summary>
		/// The method sends a _ITetClient_OnAddCalibrationPointStarted event to the associated TetClient class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnAddCalibrationPointStarted();

		/// <summary>
		/// The method sends a _ITetClient_OnAddCalibrationPointEnded event to the associated TetClient class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FSource)]
		public virtual extern void OnAddCalibrationPointEnded([In, MarshalAs(UnmanagedType.Error)] int hr);
	}
}
