/*
 * Turns EdgeWrite gesture codes into characters, mode switches, accents and backspaces, using
 * tables read from an XML charset file or from the embedded default. The constructor builds the
 * fixed accent table, creates the lookup tables and calls Read, which clears them and fills each
 * from the entries of the mode element naming it. Lookup then takes the caller's current mode, the
 * gesture's sequence code and the previous character. It tries the mode-independent table first
 * and otherwise the table for that mode, and returns a char plus a result type and any modifier
 * keys carried in the stored value. The remaining helpers classify characters and give display
 * labels for control codes.
 */
using System;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using EdgeWrite;

namespace EdgeWrite
{
	/// <summary>
	/// Holds all gesture tables for one loaded charset; the caller keeps track of the current mode
	/// and passes it into each Lookup.
	/// </summary>
	internal class Charset
	{
		[Flags]
		internal enum Accent // For accentable characters, mnemonically corresponds to Unicode combining diacritic
		{
			Grave = 0x300, Acute = 0x301, Circumflex = 0x02C6, Tilde = 0x303, Diaeresis = 0xA8, Ringdot = 0x2DA,
			Caron = 0x2C7, Breve = 0x2D8, Cedilla = 0xB8, Ogonek = 0x2DB
		}
		/// <summary>
		/// Key type for the accent table: Hashtable treats two boxed structs with the same field
		/// values as the same key, so any pair with the same character and accent finds the stored
		/// entry.
		/// </summary>
		private struct AccentPair
		{
			public uint uChar; public Accent accent;
		}

		Hashtable _accentChars = new Hashtable(172); // For accentable characters and their accent forms
		/// <summary>
		/// Sequence to character for gestures that mean the same thing in every mode; Lookup checks
		/// it before any mode table.
		/// </summary>
		Hashtable _any;
		/// <summary>
		/// The per-mode tables map a sequence code (a boxed ulong) to a uint whose low 16 bits are
		/// the character; the numbers passed to each constructor are only initial capacities.
		/// </summary>
		Hashtable _alpha;
		/// <summary>
		/// Sequence to EwMode, for gestures that switch mode while in alphanumeric mode.
		/// </summary>
		Hashtable _modes;
		/// <summary>
		/// Sequence to Accent, for gestures that accent the previous character while in
		/// alphanumeric mode.
		/// </summary>
		Hashtable _accents;
		Hashtable _punct;
		Hashtable _ext;
		string _filename;
		/// <summary>
		/// When set, Lookup treats every call as alphanumeric mode and mode gestures produce
		/// nothing.
		/// </summary>
		bool _noModes;
		bool _noAccents;

		public Charset() : this(string.Empty) { } // Default charset is simple text file in resources
		/// <summary>
		/// Creates every table before Read because Read starts with Clear, which would fail on a
		/// null table. The result of Read is ignored, so a missing or malformed file leaves the
		/// tables empty or partly filled and unloaded gestures come back unrecognized.
		/// </summary>
		public Charset(string filename)
		{
			// The accent table does not depend on the file, so it is filled once here and Clear
			// never touches it.
			InitAccents();

			_any = new Hashtable(14);
			_modes = new Hashtable(3);
			_accents = new Hashtable(14);
			_alpha = new Hashtable(149);
			_punct = new Hashtable(48);
			_ext = new Hashtable(119);

			Read(filename);
		}
		/// <summary>
		/// Empty means the embedded default; the name is kept even when Read failed.
		/// </summary>
		public string FileName { get { return _filename; } }

		/// <summary>
		/// Replaces the current tables with the content of filename, or of the embedded resource
		/// when filename is empty, and returns false if anything went wrong. Failures of any kind
		/// are caught and written to the console; entries added before the failure stay, so a false
		/// result can leave a partial charset.
		/// </summary>
		public bool Read(string filename)
		{
			bool success = false; XmlTextReader reader = null; _filename = filename;

			// Clearing first means a reload never mixes entries of two files.
			Clear(); // Remove any cached elements

			try
			{
				if (filename.Length == 0) { reader = new XmlTextReader(new System.IO.StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("EdgeWrite.rsc.Charset.xml"), Encoding.UTF8)); }
				else { reader = new XmlTextReader(new System.IO.StreamReader(filename, Encoding.UTF8)); }
				// With no resolver, external resources such as a DTD named in the file are not
				// fetched.
				reader.XmlResolver = null;
				// Whitespace nodes are skipped, so every Read below lands on an element or end tag
				// and the loops need no filtering.
				reader.WhitespaceHandling = WhitespaceHandling.None;
				// MoveToContent skips the XML declaration and any comments to reach the root
				// element, which must be charset.
				reader.MoveToContent();
				ErrorIfNot(reader, "charset");
				// Each child of the root is handed to ReadMode, which consumes it up to its own
				// end tag; the root's end tag stops the loop.
				for(;;)
				{
					reader.Read();
					if (reader.NodeType == XmlNodeType.EndElement) { break; }
					ReadMode(reader);
				}
				success = true;
			}
			catch (XmlException e) { Console.WriteLine(e.Message); }
			catch (System.IO.IOException e) { Console.WriteLine(e.Message); }
			catch (Exception e) { Console.WriteLine(e.Message); }
			finally { if (reader != null) { reader.Close(); } }
			return success;
		}

		/// <summary>
		/// Reads one mode element: its name attribute picks the table, and each entry child adds a
		/// sequence written in hex (for example "1A" is 26) mapped to the decimal uint value.
		/// Nested mode elements are read recursively under their own name, and any other element
		/// name throws. Entries under a name not listed in the switch are parsed and then dropped.
		/// </summary>
		private void ReadMode(XmlTextReader reader)
		{
			ErrorIfNot(reader, "mode");
			string type = reader.GetAttribute("name");
			for(;;)
			{
				reader.Read();
				if (reader.NodeType == XmlNodeType.EndElement) { break; }
				if (reader.LocalName == "mode") { ReadMode(reader); continue; } else
				ErrorIfNot(reader, "entry");
				// A missing or non-numeric attribute throws here, and the exception ends the whole
				// Read with false.
				uint uChar = XmlConvert.ToUInt32(reader.GetAttribute("uint"));
				ulong sequence = ulong.Parse(reader.GetAttribute("sequence"), System.Globalization.NumberStyles.HexNumber);

				// Hashtable.Add throws on a sequence already in the same table, so a duplicate
				// entry also aborts the load; the same sequence may appear in different tables.
				switch(type)
				{
				case "All": _any.Add(sequence, uChar); break;
				// Modes and Accents hold their values boxed as enums, so later casts and
				// IsModeValue must use those enum types.
				case "Modes": _modes.Add(sequence, (EwMode)uChar); break;
				case "Accents": _accents.Add(sequence, (Accent)uChar); break;
				case "Alphanumeric": _alpha.Add(sequence, uChar); break;
				case "Punctuation": _punct.Add(sequence, uChar); break;
				case "Extended": _ext.Add(sequence, uChar); break;
				}
			}
		}
		/// <summary>
		/// Throws an XmlException naming the reader's position when the current element is not the
		/// expected one; Read catches it and returns false.
		/// </summary>
		private void ErrorIfNot(XmlTextReader reader, string name)
		{
			if (reader.LocalName != name) throw new XmlException(string.Format("Error line {0}, position {1}.", reader.LineNumber, reader.LinePosition));
		}

		/// <summary>
		/// Both flags are read on every Lookup, so changing them takes effect on the next gesture
		/// without reloading.
		/// </summary>
		public bool DisableModes { get { return _noModes; } set { _noModes = value; } }
		public bool DisableAccents { get { return _noAccents; } set { _noAccents = value; } }

		/// <summary>
		/// Empties the six tables loaded from XML; the accent table stays.
		/// </summary>
		public void Clear()
		{
			_any.Clear(); _modes.Clear(); _accents.Clear(); _alpha.Clear(); _punct.Clear(); _ext.Clear();
		}

		/// <summary>
		/// Resolves one gesture. The mode-independent table wins over everything; otherwise only
		/// the table for the current mode is searched, and in alphanumeric mode mode switches and
		/// accents are tested before letters. The returned char is the low 16 bits of the stored
		/// value, type says how to treat it, and modifiers holds any Control, Shift or Alt bits
		/// carried above those 16 bits. An unknown sequence returns '\0' with Nonrecognition.
		/// </summary>
		public char Lookup(EwMode mode, ulong sequence, char lastChar, out EwResult.ResultType type, out Keys modifiers)
		{
			uint uChar = 0; type = EwResult.ResultType.None; modifiers = Keys.None;

			// With modes disabled the punctuation and extended tables are never consulted, and a
			// mode gesture still matches its entry below but produces nothing, so it comes back as
			// Nonrecognition.
			if (_noModes) mode = EwMode.Alphanumeric;

			if (_any.ContainsKey(sequence)) // If gesture has an absolute mapping
			{
				uChar = (uint)_any[sequence];
				// A backspace value becomes a special action chosen by the lowest hex digit of the
				// sequence: 1 gives CharacterBackspace, 8 gives WordBackspace, and any other digit
				// leaves type unset so it is reported as a plain Character.
				if (uChar == 8) // Change action type if backspace is found in any mode
				{
					if ((sequence & 15) == 1) type = EwResult.ResultType.CharacterBackspace;
					else if ((sequence & 15) == 8) type = EwResult.ResultType.WordBackspace;
				}
			}
			else if (mode == EwMode.Alphanumeric)
			{
				if (_modes.ContainsKey(sequence))
				{
					if (!_noModes)
					{
						// The new mode is reported only through the return value and ModeStroke;
						// Charset keeps no mode of its own, so the caller must pass it on the next
						// call.
						mode = (EwMode)_modes[sequence]; uChar = (uint)mode;
						type = EwResult.ResultType.ModeStroke;
					}
				}
				else if (_accents.ContainsKey(sequence))
				{
					// A disabled accent gesture leaves uChar at 0 and type unset, so it ends as
					// Nonrecognition rather than AccentFailure.
					if (!_noAccents)
					{
						Accent accent = (Accent)_accents[sequence];
						// lastChar is the character the accent applies to; a pair not in the
						// accent table, such as a digit with any accent, returns '\0' and
						// AccentFailure.
						if (IsAccentable(lastChar, accent))
						{
							uChar = GiveAccent(lastChar, accent);
							type = EwResult.ResultType.AccentSuccess;
						}
						else { uChar = 0; type = EwResult.ResultType.AccentFailure; }
					}
				}
				else
				{
					bool isShift = false;
					// An odd sequence marks the shifted form of a letter: the lowest hex digit is
					// dropped and the rest is looked up, so 0x1231 is searched as 0x123 with
					// isShift set.
					if ((sequence & 1) == 1) { sequence >>= 4; isShift = true; } // Characters: remove modifier bits
					if (_alpha.ContainsKey(sequence))
					{
						uChar = (uint)_alpha[sequence];
						if (isShift) // Correct for shift pressed from n-gon
						{
							// A shifted lowercase letter moves down by 0x20, so 'a' (0x61) becomes
							// 'A' (0x41); a shifted value that is not lowercase, such as a digit,
							// is cleared to 0 and reported as Nonrecognition.
							if (char.IsLower((char)(uChar & 0xFFFF))) uChar -= 0x20;
							else uChar = 0;
						}
					}
				}
			}
			else if (mode == EwMode.Punctuation) { if (_punct.ContainsKey(sequence)) uChar = (uint)_punct[sequence]; }
			else if (mode == EwMode.Extended) { if (_ext.ContainsKey(sequence)) uChar = (uint)_ext[sequence]; }

			// Example: a stored value of 0x20063 gives ch 'c' (0x63), and the masks below keep
			// 0x20000, which is Keys.Control, in modifiers.
			char ch = (char)(uChar & 0xFFFF);
			// Types set above are kept, so an AccentFailure with ch 0 is not turned into
			// Nonrecognition.
			if (type == EwResult.ResultType.None) { if (ch == 0) type = EwResult.ResultType.Nonrecognition; else type = EwResult.ResultType.Character; }

			if (uChar != 0) // Need to retain the modifier flags that could be encoded in the 32-bit character representation, but changes lost when converted to char
			{
				modifiers |= (Keys)uChar & Keys.Control; // Set control modifier
				modifiers |= (Keys)uChar & Keys.Shift; // Set shift modifier
				modifiers |= (Keys)uChar & Keys.Alt; // Set alt modifier
			}

			return ch;
		}

		/// <summary>
		/// Casts to EwMode before searching because the Modes table holds boxed EwMode values, and
		/// a boxed uint would never equal them.
		/// </summary>
		public bool IsModeValue(uint uChar) { EwMode mode = (EwMode)uChar; return _modes.ContainsValue(mode); }

		/// <summary>
		/// Matches the same cursor codes that DisplayChar gives names or arrow symbols to.
		/// </summary>
		public bool IsCursor(char ch) { return ch == '\x0B' || ch == '\x0C' || ch == '\x0E' || ch == '\x0F' || (ch >= '\x1C' && ch <= '\x1F'); } // PgUp, PgDn, End, Home, arrows
		public bool IsMenu(char ch) { return ch == '\x12'; }

		/// <summary>
		/// Letters, digits, the apostrophe, the right single quote, the hyphen and the period all
		/// count as parts of a word.
		/// </summary>
		public bool IsWordChar(char ch) { return char.IsLetterOrDigit(ch) || ch == '\'' || ch == '-' || ch == '.' || ch == '’'; }

		/// <summary>
		/// Gives a readable label for a character, naming control codes and whitespace instead of
		/// showing them; '\0' gives an empty string and any other character is returned as itself.
		/// </summary>
		public static string DisplayChar(char ch)
		{
			switch(ch)
			{
				case '\0': return string.Empty;
				case '\x2': return "Punctuation"; // Unicode START OF TEXT
				case '\x3': return "Extended"; // Unicode END OF TEXT
				case ' ': return "Space";
				case '\b': return "Backspace";
				case '\t': return "Tab";
				// Both line feed and carriage return show as Enter.
				case '\n': case '\r': return "Enter";
				case '\x1C': return new string(new char[] { '\u25C4' }); // U+25C4 left arrow
				case '\x1D': return new string(new char[] { '\u25BA' }); // U+25BA right arrow
				case '\x1E': return new string(new char[] { '\u25B2' }); // U+25B2 up arrow
				case '\x1F': return new string(new char[] { '\u25BC' }); // U+25BC down arrow
				case '\x0B': return "PgUp"; // Unicode VERTICAL TABULATION
				case '\x0C': return "PgDn"; // Unicode FORM FEED
				case '\x0F': return "Home"; // Unicode SHIFT IN
				case '\x0E': return "End"; // Unicode SHIFT OUT
				case '\x12': return "Menu"; // Unicode DEVICE CONTROL TWO

				default: return ch.ToString();
			}
		}

		/// <summary>
		/// Both helpers build the same AccentPair key from the char and accent. GiveAccent returns
		/// 0 when the pair is missing, which Lookup avoids by checking IsAccentable first.
		/// </summary>
		bool IsAccentable(char ch, Accent accent) { AccentPair accentable; accentable.uChar = ch; accentable.accent = accent; return _accentChars.ContainsKey(accentable); }
		uint GiveAccent(char ch, Accent accent) { AccentPair accentable; accentable.uChar = ch; accentable.accent = accent; object obj = _accentChars[accentable]; if (obj == null) { return 0; } return (uint)obj; }

		/// <summary>
		/// Fills the fixed table from base letter plus accent to the accented character's code. One
		/// struct is reused for every key; Add boxes a copy, so changing its fields afterwards does
		/// not alter stored keys. A repeated pair would make Add throw inside the constructor.
		/// </summary>
		void InitAccents() // Fill hashtable with accentable pairs
		{
			AccentPair accentable;
            // Each value is what GiveAccent returns for the pair and what Lookup emits as the
            // character.
            accentable.uChar = 'a';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 224u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 225u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 226u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 227u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 228u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 229u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 462u);
            accentable.accent = Accent.Breve; _accentChars.Add(accentable, 259u);
            accentable.accent = Accent.Ogonek; _accentChars.Add(accentable, 261u);

            // Uppercase letters need their own entries, because Lookup does no case folding on
            // lastChar.
            accentable.uChar = 'A';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 192u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 193u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 194u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 195u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 196u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 197u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 461u);
            accentable.accent = Accent.Breve; _accentChars.Add(accentable, 258u);
            accentable.accent = Accent.Ogonek; _accentChars.Add(accentable, 260u);

            accentable.uChar = 'c';
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 263u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 265u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 267u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 269u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 231u);

            accentable.uChar = 'C';
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 262u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 264u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 266u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 268u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 199u);

            accentable.uChar = 'd';
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 271u);

            accentable.uChar = 'D';
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 270u);

            accentable.uChar = 'e';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 232u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 233u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 234u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 7869u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 235u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 279u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 283u);
            accentable.accent = Accent.Breve; _accentChars.Add(accentable, 277u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 553u);
            accentable.accent = Accent.Ogonek; _accentChars.Add(accentable, 281u);

            accentable.uChar = 'E';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 200u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 201u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 202u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 7868u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 203u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 278u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 282u);
            accentable.accent = Accent.Breve; _accentChars.Add(accentable, 276u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 552u);
            accentable.accent = Accent.Ogonek; _accentChars.Add(accentable, 280u);

            accentable.uChar = 'g';
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 285u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 289u);
            accentable.accent = Accent.Breve; _accentChars.Add(accentable, 287u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 291u);

            accentable.uChar = 'G';
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 284u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 288u);
            accentable.accent = Accent.Breve; _accentChars.Add(accentable, 286u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 290u);

            accentable.uChar = 'h';
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 293u);

            accentable.uChar = 'H';
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 292u);

            accentable.uChar = 'i';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 236u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 237u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 238u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 297u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 239u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 305u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 464u);
            accentable.accent = Accent.Breve; _accentChars.Add(accentable, 301u);
            accentable.accent = Accent.Ogonek; _accentChars.Add(accentable, 303u);

            accentable.uChar = 'I';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 204u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 205u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 206u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 296u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 207u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 304u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 463u);
            accentable.accent = Accent.Breve; _accentChars.Add(accentable, 300u);
            accentable.accent = Accent.Ogonek; _accentChars.Add(accentable, 302u);

            accentable.uChar = 'j';
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 309u);

            accentable.uChar = 'J';
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 308u);

            accentable.uChar = 'k';
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 311u);

            accentable.uChar = 'K';
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 310u);

            accentable.uChar = 'l';
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 314u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 320u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 318u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 316u);

            accentable.uChar = 'L';
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 313u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 319u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 317u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 315u);

            accentable.uChar = 'n';
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 324u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 241u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 328u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 326u);

            accentable.uChar = 'N';
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 323u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 209u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 327u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 325u);

            accentable.uChar = 'o';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 242u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 243u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 244u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 245u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 246u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 466u);
            accentable.accent = Accent.Breve; _accentChars.Add(accentable, 335u);

            accentable.uChar = 'O';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 210u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 211u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 212u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 213u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 214u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 465u);
            accentable.accent = Accent.Breve; _accentChars.Add(accentable, 334u);

            accentable.uChar = 'r';
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 341u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 345u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 343u);

            accentable.uChar = 'R';
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 340u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 344u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 342u);

            accentable.uChar = 's';
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 347u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 349u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 353u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 351u);

            accentable.uChar = 'S';
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 346u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 348u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 352u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 350u);

            accentable.uChar = 't';
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 357u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 355u);

            accentable.uChar = 'T';
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 356u);
            accentable.accent = Accent.Cedilla; _accentChars.Add(accentable, 354u);

            accentable.uChar = 'u';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 249u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 250u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 251u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 361u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 252u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 367u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 468u);
            accentable.accent = Accent.Breve; _accentChars.Add(accentable, 365u);
            accentable.accent = Accent.Ogonek; _accentChars.Add(accentable, 371u);

            accentable.uChar = 'U';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 217u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 218u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 219u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 360u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 220u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 366u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 467u);
            accentable.accent = Accent.Breve; _accentChars.Add(accentable, 364u);
            accentable.accent = Accent.Ogonek; _accentChars.Add(accentable, 370u);

            accentable.uChar = 'w';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 7809u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 7811u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 373u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 7813u);

            accentable.uChar = 'W';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 7808u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 7810u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 372u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 7812u);

            accentable.uChar = 'y';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 7923u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 253u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 375u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 7929u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 255u);

            accentable.uChar = 'Y';
            accentable.accent = Accent.Grave; _accentChars.Add(accentable, 7922u);
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 221u);
            accentable.accent = Accent.Circumflex; _accentChars.Add(accentable, 374u);
            accentable.accent = Accent.Tilde; _accentChars.Add(accentable, 7928u);
            accentable.accent = Accent.Diaeresis; _accentChars.Add(accentable, 376u);

            // Letters absent from this table, such as 'b' or 'q', accept no accent and give
            // AccentFailure.
            accentable.uChar = 'z';
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 378u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 380u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 382u);

            accentable.uChar = 'Z';
            accentable.accent = Accent.Acute; _accentChars.Add(accentable, 377u);
            accentable.accent = Accent.Ringdot; _accentChars.Add(accentable, 379u);
            accentable.accent = Accent.Caron; _accentChars.Add(accentable, 381u);
        }

	}
}
