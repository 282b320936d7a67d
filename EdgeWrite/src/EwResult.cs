/*
 * Mutable record of one recognition outcome: the entry, its type, the recognized sequence, the
 * mode before and after, modifiers, what was sent and when. Clear resets every field, and Copy
 * duplicates them field by field through the copy constructor. The remaining properties derive
 * values from these fields without changing them.
 */
using System.Windows.Forms;
using System;

namespace EdgeWrite
{
public sealed class EwResult
{
	public enum ResultType
	{
		None,
		Character, Word, AccentSuccess, AccentFailure,
		ModeStroke, Nonrecognition, ScrollRing,
		CharacterBackspace, WordBackspace
	};

	// fields

	public string Entry;                // Character, Word, or Notes
	public ResultType Type;             // type of result
	public ulong Sequence;              // the positional sequence recognized
	public bool Canceled;               // whether the result was canceled
	public bool Retried;                // whether the result was retried
	public EwMode OldMode;              // mode before recognition
	public EwMode NewMode;              // mode after recognition
	public Keys Modifiers;              // modifier key(s) recognized
	public bool Sent;                   // whether the result was sent to the application
	public string SentStr;              // what was sent to the application
	public long Ticks;                  // time when the result occurred


	// methods

	internal EwResult()
	{
		Clear();
	}
	
	public void Clear()
	{
		// Entry holds one NUL character rather than an empty string, so Entry[0] stays readable;
		// Produced treats a leading NUL as nothing produced.
		Entry = new string( '\0', 1 );
		Type = ResultType.None;
		Sequence = 0;
		Canceled = false;
		Retried = false;
		OldMode = EwMode.None;
		NewMode = EwMode.None;
		Modifiers = Keys.None;
		Sent = false;
		SentStr = String.Empty;
		Ticks = 0;
	}

	internal EwResult( EwResult toCopy )
	{
		Entry = toCopy.Entry;
		Type = toCopy.Type;
		Sequence = toCopy.Sequence;
		Canceled = toCopy.Canceled;
		Retried = toCopy.Retried;
		OldMode = toCopy.OldMode;
		NewMode = toCopy.NewMode;
		Modifiers = toCopy.Modifiers;
		Sent = toCopy.Sent;
		SentStr = toCopy.SentStr;
		Ticks = toCopy.Ticks;
	}

	public EwResult Copy()
	{
		return new EwResult( this );
	}

	public bool Produced
	{
		// True only when not canceled and Entry starts with a non-NUL character, so it is false
		// right after Clear.
		get { return !Canceled && (Entry != null && Entry != String.Empty && Entry[0] != 0); }
	}

	public bool IsModeUnsetter
	{
		// True for a backspace result that moved from some other mode back to Alphanumeric.
		get { return (Type == ResultType.CharacterBackspace ||
			Type == ResultType.WordBackspace) &&
			(OldMode != EwMode.Alphanumeric &&
			NewMode == EwMode.Alphanumeric); }
	}

	public string SequenceString
	{
		// Uppercase hex without padding, for example 419 gives "1A3".
		get { return Sequence.ToString( "X" ); }
	}

	public string DisplayString
	{
		get
		{
			string result = String.Empty;
			switch( Type  )
			{
				case ResultType.None:
				case ResultType.AccentFailure:
				case ResultType.Nonrecognition:
					result = String.Empty;
					break;
				case ResultType.Character:
				case ResultType.ScrollRing:
				case ResultType.CharacterBackspace:
				case ResultType.WordBackspace:
					// These types show only the first character of Entry, which must therefore be
					// non-empty.
					result = Charset.DisplayChar( Entry[0] );
					break;
				case ResultType.ModeStroke:
					result = NewMode.ToString();
					break;
				case ResultType.Word:
				case ResultType.AccentSuccess:
					result = Entry;
					break;
			}
			return result;
		}
	}

	public DateTime Time
	{
		// Ticks are read as DateTime ticks, so zero gives DateTime.MinValue.
		get { return new DateTime( Ticks ); }
	}
}
}
