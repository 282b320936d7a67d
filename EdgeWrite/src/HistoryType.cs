/*
 * Serializable value holding a word and two indices; Empty has an empty word, CompIndex -1 and
 * Index 0. Equality and inequality compare only Word, ordinally and case-sensitively, so entries
 * that differ only in their indices are equal.
 */
using System;

namespace EdgeWrite
{
[Serializable]
internal struct HistoryType
{
	public string Word;
	public int CompIndex;
	public ushort Index;

	public static readonly HistoryType Empty = new HistoryType( String.Empty, -1, (ushort)0 );

	public HistoryType( string word, int compIndex, ushort index )
	{
		Word = word;
		CompIndex = compIndex;
		Index = index;
	}

	public static bool operator !=( HistoryType h1, HistoryType h2 )
	{
		// CompareOrdinal treats two null words as equal, and a null word as unequal to any
		// non-null word.
		return String.CompareOrdinal( h1.Word, h2.Word ) != 0;
	}

	public static bool operator ==( HistoryType h1, HistoryType h2 )
	{
		return String.CompareOrdinal( h1.Word, h2.Word ) == 0;
	}

	public override bool Equals( object obj )
	{
		if( (obj is HistoryType) )
		{
			HistoryType h = (HistoryType)obj;
			return String.CompareOrdinal( Word, h.Word ) == 0;
		}
		else
			return false;
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}
}
}
