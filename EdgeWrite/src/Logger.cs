using System;
using System.IO;
using System.Drawing;
using System.Xml;
using System.Windows.Forms; // for Keys

namespace EdgeWrite
{
	/// <summary>
	/// An EdgeWrite logger will log strokes made with the Recognizer.
	/// </summary>
	public class Logger
	{
		private Recognizer _ew;
		private string _filename;
		private bool _trace;
		private XmlTextWriter _writer;

		internal Logger( Recognizer r )
		{
			_ew       = r;
			_filename = String.Empty;
			_trace    = false;
			_writer   = null;
		}

		/// <summary>
		/// Destructor closes the logger, if it is still open. An open logger is not
		/// collected: its ProcessExit handler keeps it, and closes it at exit while
		/// its file is still open.
		/// </summary>
		~Logger()
		{
			if( this.IsOpen )
				Close();
		}

		private void OnProcessExit( object sender, EventArgs e )
		{
			Close();
		}

		/// <summary>
		/// Gets the File Name of the log currently open or to be open.
		/// </summary>
		public override string ToString()
		{
			return _filename;
		}

		/// <summary>
		/// Gets the File Name of the log currently open or to be open.
		/// </summary>
		public string FileName
		{
			get
			{
				return _filename;
			}
		}

		/// <summary>
		/// Gets whether the logger is open.
		/// </summary>
		public bool IsOpen
		{
			get
			{
				return ( _writer != null );
			}
		}

		/// <summary>
		/// Opens a logger at the given path.  Returns true if all goes well,
		/// false otherwise.
		/// </summary>
		/// <param name="filename">Name of log; will be suffixed with
		/// ".xml" if it does not already end with it.</param>
		public bool Open( string filename )
		{
			_filename = filename;
			return Open();
		}

		/// <summary>
		/// Opens a logger at the given path.  Returns true if all goes well,
		/// false otherwise.  Uses the FileName previously defined.
		/// </summary>
		public bool Open()
		{
			DateTime now     = DateTime.Now;
			bool     success = false;

			if( _writer != null )
				Close();

			if( _filename.Length == 0 || _filename == "." )
				_filename = Environment.TickCount.ToString();
			else if( _filename[0] == '.' )
				_filename = _filename.Substring(1, _filename.Length - 1);

			if( _filename.Length <= 4 )
				_filename += ".xml";
			else if( _filename.Substring(_filename.Length - 4, 4) != ".xml" )
				_filename += ".xml";

			try
			{
				_writer = new XmlTextWriter(_filename, System.Text.Encoding.UTF8);
				_writer.Formatting = Formatting.Indented;
				_writer.WriteStartDocument(true);
				_writer.WriteStartElement("EdgeWrite_DLL");
				_writer.WriteAttributeString("version",
					System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
				_writer.WriteAttributeString("date"      , now.ToLongDateString());
				_writer.WriteAttributeString("timeOfDay" , now.ToLongTimeString());
				AppDomain.CurrentDomain.ProcessExit += new EventHandler(OnProcessExit);

				success = true;
			}
			catch( Exception x )
			{
				Console.WriteLine(x.Message);
				if( _writer != null )
				{
					_writer.Close();
					_writer = null;
				}
			}

			return success;
		}

		/// <summary>
		/// Closes a logger, if one is open.
		/// </summary>
		public void Close()
		{
			if( _writer != null )
			{
				_writer.WriteStartElement("closed");
				_writer.WriteAttributeString("date"      , DateTime.Now.ToLongDateString());
				_writer.WriteAttributeString("timeOfDay" , DateTime.Now.ToLongTimeString());
				_writer.WriteEndElement();

				_writer.WriteEndDocument();
				_writer.Close();
				_writer = null;
				AppDomain.CurrentDomain.ProcessExit -= new EventHandler(OnProcessExit);
			}
		}

		/// <summary>
		/// Gets/sets whether to log stroke points or to log minimized info.
		///
		/// Default is false.  Be careful: tracing can create huge files.
		/// </summary>
		public bool WantPoints
		{
			get
			{
				return _trace;
			}
			set
			{
				_trace = value;
			}
		}

		/// <summary>
		/// Logs the result of a stroke.
		/// If WantPoints is true, also logs the stroke by points.
		/// </summary>
		/// <param name="result">result of stroke</param>
		public void Stroke( EwResult result )
		{
			if( _writer == null )
				return;

			if( !_trace || _ew._points.Count > 0 )
			{
				_writer.WriteStartElement("stroke");
				_writer.WriteAttributeString("entry", result.Entry);
				_writer.WriteAttributeString("type" , result.Type.ToString());
			}

			if( _trace )
			{
				PointF lastWritten = PointF.Empty;
				PointF curr        = PointF.Empty;
				for( int i = 0; i < _ew._points.Count; i++ )
				{
					TimePointF p = (TimePointF)_ew._points[i];
					curr.X = (int)Math.Round(p.X);
					curr.Y = (int)Math.Round(p.Y);
					if( curr != lastWritten )
					{
						_writer.WriteStartElement("point");
						_writer.WriteAttributeString("x"   , XmlConvert.ToString(curr.X));
						_writer.WriteAttributeString("y"   , XmlConvert.ToString(curr.Y));
						_writer.WriteAttributeString("time", XmlConvert.ToString(p.TicksInSec));
						_writer.WriteEndElement();
						lastWritten = curr;
					}
				}
			}

			if( !_trace || _ew._points.Count > 0 )
			{
				if( result.Type == EwResult.ResultType.ScrollRing )
				{
					_writer.WriteStartElement("scrolling");
					_writer.WriteAttributeString("char" , XmlConvert.ToString(result.Entry[0]));
					_writer.WriteAttributeString("uint" , XmlConvert.ToString((uint)result.Entry[0]));
				}
				else if( result.Type == EwResult.ResultType.Nonrecognition )
				{
					_writer.WriteStartElement("nonrec");
					_writer.WriteAttributeString("char" , XmlConvert.ToString(result.Entry[0]));
					_writer.WriteAttributeString("uint" , XmlConvert.ToString((uint)result.Entry[0]));
				}
				else if( result.Type == EwResult.ResultType.ModeStroke ||
					result.IsModeUnsetter )
				{
					_writer.WriteStartElement("mode");
					_writer.WriteAttributeString("char" , XmlConvert.ToString(result.Entry[0]));
					_writer.WriteAttributeString("uint" , XmlConvert.ToString((uint)result.Entry[0]));
					_writer.WriteAttributeString("old"  , result.OldMode.ToString());
					_writer.WriteAttributeString("new"  , result.NewMode.ToString());
				}
				else if( result.Type == EwResult.ResultType.AccentFailure )
				{
					_writer.WriteStartElement("accent");
					_writer.WriteAttributeString("char"    , XmlConvert.ToString(result.Entry[0]));
					_writer.WriteAttributeString("uint"    , XmlConvert.ToString((uint)result.Entry[0]));
					_writer.WriteAttributeString("success" , XmlConvert.ToString(false));
				}
				else if( result.Type == EwResult.ResultType.AccentSuccess )
				{
					_writer.WriteStartElement("accent");
					_writer.WriteAttributeString("char"    , XmlConvert.ToString(result.Entry[0]));
					_writer.WriteAttributeString("uint"    , XmlConvert.ToString((uint)result.Entry[0]));
					_writer.WriteAttributeString("success" , XmlConvert.ToString(true));
				}
				else if( result.Type == EwResult.ResultType.Character )
				{
					_writer.WriteStartElement("char_entry");
					_writer.WriteAttributeString("char"    , XmlConvert.ToString(result.Entry[0]));
					_writer.WriteAttributeString("uint"    , XmlConvert.ToString((uint)result.Entry[0]));
					_writer.WriteAttributeString("control" , XmlConvert.ToString((result.Modifiers & Keys.Control) != 0));
					_writer.WriteAttributeString("shift"   , XmlConvert.ToString((result.Modifiers & Keys.Shift)   != 0));
					_writer.WriteAttributeString("alt"     , XmlConvert.ToString((result.Modifiers & Keys.Alt)     != 0));
				}
				else if( result.Type == EwResult.ResultType.Word )
				{
					_writer.WriteStartElement("word_entry");
					_writer.WriteAttributeString("chars", result.Entry);
				}
				else if( result.Type == EwResult.ResultType.CharacterBackspace )
				{
					_writer.WriteStartElement("char_bksp");
					_writer.WriteAttributeString("char" , XmlConvert.ToString(result.Entry[0]));
					_writer.WriteAttributeString("uint" , XmlConvert.ToString((uint)result.Entry[0]));
				}
				else if( result.Type == EwResult.ResultType.WordBackspace )
				{
					_writer.WriteStartElement("word_bksp");
					_writer.WriteAttributeString("char" , XmlConvert.ToString(result.Entry[0]));
					_writer.WriteAttributeString("uint" , XmlConvert.ToString((uint)result.Entry[0]));
				}

				_writer.WriteAttributeString("sequence" , result.SequenceString);
				_writer.WriteAttributeString("retried"  , XmlConvert.ToString(result.Retried));
				_writer.WriteAttributeString("canceled" , XmlConvert.ToString(result.Canceled));
				_writer.WriteAttributeString("SendKeys" , result.SentStr);
				_writer.WriteAttributeString("time"     , XmlConvert.ToString(TimePointF.Ticks2Sec(result.Ticks)));
				_writer.WriteEndElement();
				_writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Logs a string of custom information, i.e. from user code.
		/// This can be used, for example, to log information about which
		/// GUI button was pressed.
		/// </summary>
		public void Custom( string s )
		{
			if( _writer == null )
				return;

			double ticks = TimePointF.Ticks2Sec(DateTime.Now.Ticks);
			_writer.WriteStartElement("custom");
			_writer.WriteAttributeString("string", s);
			_writer.WriteAttributeString("time"  , XmlConvert.ToString(ticks));
			_writer.WriteEndElement();
		}


		/// <summary>
		/// Reads an XML log file and analyzes it to a space-delimited
		/// text file.  The two files will have the same base name with
		/// .xml and .txt extensions, respectively.
		/// </summary>
		/// <returns>True if analysis worked, false otherwise.</returns>
		public bool Analyze( string filename )
		{
			bool           success = false;
			XmlTextReader  r       = null;
			StreamWriter   output  = null;
			try
			{
				r      = new XmlTextReader(new StreamReader(filename, System.Text.Encoding.UTF8));
				output = new StreamWriter(filename.Substring(0, filename.Length-4) + ".txt",
					false, System.Text.Encoding.Default);

				output.WriteLine("EdgeWrite DLL version {0}",
					System.Reflection.Assembly.GetExecutingAssembly().GetName().Version);
				output.WriteLine("Index Sequence ResultType Entry iEntry[0] Canceled? Retried? SendKeys Points Distance tDuration tBefore");

				int    idx   = 0; // index of strokes
				double lastT = 0; // end time of the last stroke in seconds

				r.WhitespaceHandling = WhitespaceHandling.None;
				r.MoveToContent();

				while( !r.EOF )
				{
					r.Read();

					if( r.NodeType == XmlNodeType.EndElement )
						break; // this must be the end of the EdgeWrite node
					else if( r.LocalName.Equals("closed") )
						;      // skip!
					else if( r.LocalName.Equals("custom") )
						;      // skip!
					else
					{
						double tStart   = 0; // start time in seconds
						double tEnd     = 0; // end time in seconds
						int    pts      = 0; // count of points
						double dist     = 0; // cumulative distance
						PointF curr     = PointF.Empty;
						PointF last     = PointF.Empty;
						string type     = r.GetAttribute("type");

						while( true )
						{
							r.Read();

							if( r.NodeType == XmlNodeType.EndElement )
								break; // this must be the end of a stroke node

							switch( r.LocalName )
							{
							case "point":
								curr.X = (int)XmlConvert.ToInt32(r.GetAttribute("x"));
								curr.Y = (int)XmlConvert.ToInt32(r.GetAttribute("y"));
								if( tStart == 0 )
									tStart = XmlConvert.ToDouble(r.GetAttribute("time"));
								tEnd = XmlConvert.ToDouble(r.GetAttribute("time"));
								if( !last.IsEmpty )
									dist += Math.Sqrt(Math.Pow(last.Y - curr.Y, 2) + Math.Pow(last.X - curr.X, 2));
								last = curr;
								pts++;
								break;
							case "mode":
								string newMode  = r.GetAttribute("new");
								uint   uEntry   = XmlConvert.ToUInt32(r.GetAttribute("uint"));
								ulong  seq      = XmlConvert.ToUInt64(r.GetAttribute("sequence"));
								bool   retried  = XmlConvert.ToBoolean(r.GetAttribute("retried"));
								bool   canceled = XmlConvert.ToBoolean(r.GetAttribute("canceled"));
								string sendKeys = r.GetAttribute("SendKeys");

								if( tStart == 0 )
									tStart = XmlConvert.ToDouble(r.GetAttribute("time"));
								tEnd = XmlConvert.ToDouble(r.GetAttribute("time"));

								output.WriteLine("{0} {1} {2} {3} {4} {5} {6} \"{7}\" {8} {9} {10} {11}",
									idx++, seq, type, newMode, uEntry, canceled,
									retried, sendKeys, pts, Math.Round(dist, 2),
									Math.Round(tEnd - tStart, 4),
									(idx != 1) ? Math.Round(tStart - lastT, 4) : 0.0 );
								lastT = tEnd;
								break;
							case "scrolling":
							case "nonrec":
							case "accent":
							case "char_entry":
							case "char_bksp":
							case "word_bksp":
								uint   uEntry2  = XmlConvert.ToUInt32(r.GetAttribute("uint"));
								ulong  seq2     = XmlConvert.ToUInt64(r.GetAttribute("sequence"));
								bool   retried2 = XmlConvert.ToBoolean(r.GetAttribute("retried"));
								bool   canceled2= XmlConvert.ToBoolean(r.GetAttribute("canceled"));
								string sendKeys2= r.GetAttribute("SendKeys");

								if( tStart == 0 )
									tStart = XmlConvert.ToDouble(r.GetAttribute("time"));
								tEnd = XmlConvert.ToDouble(r.GetAttribute("time"));

								output.WriteLine("{0} {1} {2} {3} {4} {5} {6} \"{7}\" {8} {9} {10} {11}",
									idx++, seq2, type, ExcelSafe(uEntry2), uEntry2, canceled2,
									retried2, sendKeys2, pts, Math.Round(dist, 2),
									Math.Round(tEnd - tStart, 4),
									(idx != 1) ? Math.Round(tStart - lastT, 4) : 0.0 );

								lastT = tEnd;
								break;
							case "word_entry":
								string chars = r.GetAttribute("chars");
								ulong  seq3    = XmlConvert.ToUInt64(r.GetAttribute("sequence"));
								bool   retried3 = XmlConvert.ToBoolean(r.GetAttribute("retried"));
								bool   canceled3= XmlConvert.ToBoolean(r.GetAttribute("canceled"));
								string sendKeys3= r.GetAttribute("SendKeys");

								if( tStart == 0 )
									tStart = XmlConvert.ToDouble(r.GetAttribute("time"));
								tEnd = XmlConvert.ToDouble(r.GetAttribute("time"));
								output.WriteLine("{0} {1} {2} {3} {4} {5} {6} \"{7}\" {8} {9} {10} {11}",
									idx++, seq3, type, chars, (uint)chars[0], canceled3,
									retried3, sendKeys3, pts, Math.Round(dist, 2),
									Math.Round(tEnd - tStart, 4),
									(idx != 1) ? Math.Round(tStart - lastT, 4) : 0.0 );

								lastT = tEnd;
								break;
							}
						} // end while points
					}
				} // end while not EOF
				success = true;
			} // end try
			catch( FileNotFoundException x )
			{
				Console.WriteLine(x.Message);
			}
			catch( XmlException x )
			{
				Console.WriteLine(x.Message);
			}
			catch( Exception x )
			{
				Console.WriteLine(x.Message);
			}
			finally
			{
				if( r != null      ) r.Close();
				if( output != null ) output.Close();
			}

			return success;
		} // end Analyze()


		private string ExcelSafe( uint ch )
		{
			switch( ch )
			{
				case      0: return "'\\0'";
				case      8: return "'\\b'";
				case      9: return "'\\t'";
				case     10: return "'\\n'";
				case     13: return "'\\r'";
				case     23: return "shortcut";
                case     28: return "left";
                case     29: return "right";
                case     30: return "up";
                case     31: return "down";
				case     32: return "'_'";
				default       : return ((char)ch).ToString();
			}
		} // end ExcelSafe()

		private void ErrorIfNot( XmlTextReader r, string name )
		{
			if( r.LocalName != name )
				throw new XmlException( String.Format(
					"Error reading log on line {0}, position {1}.",
					r.LineNumber, r.LinePosition) );
		}
	} // end class Logger
} // end namespace EdgeWrite
