/*
 * Defines a word-with-count value whose equality compares only the word text, ordinally, and a
 * Trigram class that wraps one such value together with a Hashtable of bigrams that starts out
 * null. Trigram's Word and Frequency properties read and write straight through to the fields of
 * its embedded value.
 */
using System;
using System.Collections;

namespace EdgeWrite
{
    [Serializable]
    struct VocabType
    {
        public static readonly VocabType Empty = new VocabType(String.Empty, 0);
        public string Word;
        public uint Frequency;

        public VocabType(string word, uint frequency)
        {
            Word = word;
            Frequency = frequency;
        }

        /// <summary>
        /// Frequency is ignored: two values with the same word but different counts compare equal.
        /// </summary>
        public static bool operator !=(VocabType v1, VocabType v2)
        {
            return (String.CompareOrdinal(v1.Word, v2.Word) != 0);
        }

        public static bool operator ==(VocabType v1, VocabType v2)
        {
            return (String.CompareOrdinal(v1.Word, v2.Word) == 0);
        }

        public override bool Equals(Object obj)
        {
            if (obj is VocabType)
            {
                var word = (VocabType) obj;
                return (String.CompareOrdinal(Word, word.Word) == 0);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    [Serializable]
    class Trigram
    {
        public static readonly Trigram Empty = new Trigram(String.Empty, 0);
        /// <summary>
        /// A mutable struct field, so assigning Vocab.Word or Vocab.Frequency changes this instance
        /// in place.
        /// </summary>
        public VocabType Vocab;
        public Hashtable Bigrams;

        public Trigram(string word, uint frequency)
        {
            Vocab.Word = word;
            Vocab.Frequency = frequency;
            // Callers must create the table before adding bigrams to it.
            Bigrams = null;
        }

        public string Word
        {
            get { return Vocab.Word; }
            set { Vocab.Word = value; }
        }

        public uint Frequency
        {
            get { return Vocab.Frequency; }
            set { Vocab.Frequency = value; }
        }
    }
}
