/*
 * Predicts and completes words for a four-corner stroke input. OpenWords loads a sorted vocabulary
 * with frequencies, two-word-context prediction lists and optional user words; the stroke methods
 * then keep four candidate words in _words, one per corner. UpdateDuringStroke previews candidates
 * for the character being drawn. UpdateAfterStroke commits that character into the word being
 * typed (_prefix), or on whitespace pushes the word into _history, and SelectWord returns the
 * unwritten rest of a shown candidate; each then refills _words through FindWords and
 * MapWordsToCorners. Committed words feed a most-recent-first cache of word pairs and reorder the
 * prediction lists, while remembered corner placements decay with each committed or removed word.
 * OpenWords must succeed before any stroke method runs, since every search reads _trigrams.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace EdgeWrite
{
    [Serializable]
    internal class WordEngine
    {
        /// <summary>
        /// Number of committed words kept in _history; it also seeds the life of a remembered
        /// corner position (DecayingPosition.LifeSeed).
        /// </summary>
        private const int HistorySize = 8;
        /// <summary>
        /// Upper bound on the pairs held in _cache (1024); once full, MoveAddItemToTop drops the
        /// last, least recently used pair before inserting a new one.
        /// </summary>
        private const int CacheMax = 128 * 8;
        /// <summary>
        /// The word being typed. CompIndex marks where text inserted by SelectWord begins (-1 when
        /// there is none or edits made it invalid), so a BottomLeft backspace can delete just the
        /// completed part.
        /// </summary>
        private HistoryType _prefix;
        /// <summary>
        /// Character recognized by the stroke in progress; CycleWords appends it to the prefix, and
        /// it is reset to '\0' whenever a stroke ends or is cancelled.
        /// </summary>
        private char        _strokeChar;
        /// <summary>
        /// Maps a word to the corner it was last shown at, but only for candidate lists found
        /// without context; MapWordsToCorners reads it for those lists so their layout is not
        /// disturbed by context predictions.
        /// </summary>
        private Hashtable   _fixedPos;
        /// <summary>
        /// Maps a word to the corner it was last shown at for every candidate list, context-based
        /// or not.
        /// </summary>
        private Hashtable   _contextPos;
        private bool        _locked;
        /// <summary>
        /// How many extra pages of four candidates CycleWords has advanced; reset to 0 by locking,
        /// unlocking and every stroke end.
        /// </summary>
        private uint        _cycle;
        /// <summary>
        /// Four candidates indexed by corner through Corner2Index (TopLeft 0, TopRight 1,
        /// BottomRight 2, BottomLeft 3); an empty string means no word at that corner.
        /// </summary>
        private string[]    _words;

        /// <summary>
        /// Vocabulary sorted so Array.BinarySearch with ordinal comparers works; slot 0 stays null,
        /// so index 0 can mean "no trigram context" in history, cache and prediction lists.
        /// </summary>
        private Trigram[]   _trigrams;
        /// <summary>
        /// Length of the longest prediction list built by SetupTrigrams; HistoryForward uses it as
        /// the cap when inserting a new prediction, so no list grows past it.
        /// </summary>
        private int         _maxPreds;
        private VocabType[] _userWords;
        /// <summary>
        /// Committed words, most recent at [0]; HistoryForward shifts older words toward the end
        /// and drops the last one.
        /// </summary>
        private HistoryType[] _history;
        /// <summary>
        /// Holds HistoryType[2] pairs {word, word before it}, most recently written first; context
        /// searches offer [0] of pairs whose [1] matches the last committed word.
        /// </summary>
        private ArrayList   _cache;
        /// <summary>
        /// Set by the context finders when a candidate came from the cache or prediction lists;
        /// only FindWords' context-free route clears it, and MapWordsToCorners uses it to choose a
        /// position table.
        /// </summary>
        private bool        _usedContext;
        private bool        _useContext;
        /// <summary>
        /// True right after SelectWord or a stroke that re-added a trailing space, so the next
        /// punctuation stroke may pull the previous word back through AutospaceTest.
        /// </summary>
        private bool        _autospaced;
        /// <summary>
        /// Parity of straight single and double quotes seen, so AutospaceTest can tell an opening
        /// quote from a closing one.
        /// </summary>
        private bool        _seenSglQuote, _seenDblQuote;

        /// <summary>
        /// Truncating s to the prefix length makes every word that starts with prefix compare
        /// equal, so in an ordinally sorted array all matches form one contiguous run. For example,
        /// IsPrefix("there", "th") compares "th" with "th" and gives 0, while IsPrefix("a", "ab")
        /// compares "a" with "ab" and gives a negative value.
        /// </summary>
        static int
        IsPrefix(string s, string prefix)
        {
            //
            // This IsPrefix is the nucleus of our matching. It returns...
            //   - 0 if 'prefix' is a prefix of 's' (case sensitive).
            //   - < 0 or > 0 otherwise, sorted like the trigram list.
            //
            // Uppercase unicode characters have lower values than lowercase
            // unicode characters, though, because of our sorting algorithms.
            //
            s = s.Substring(0, Math.Min(s.Length, prefix.Length));
            return String.CompareOrdinal(s, prefix);
        }

        /// <summary>
        /// A remembered corner for one word. Life starts at HistorySize (8) and
        /// DecayPositionsHelper subtracts from it; after eight single decays Life is 0 and the
        /// entry is kept, and the ninth makes it -1 and removes it.
        /// </summary>
        private class DecayingPosition
        {
            public const int LifeSeed = HistorySize;
            public EwRegion Corner;
            public int      Life;

            public DecayingPosition(EwRegion corner)
            {
                Corner = corner;
                Life   = LifeSeed;
            }
        }

        /// <summary>
        /// Leaves the engine closed (IsOpen false) until OpenWords succeeds. _words and _history
        /// are allocated before ClearCurrentWords and ClearContext, which write into them.
        /// </summary>
        public WordEngine()
        {
            _prefix = HistoryType.Empty;
            _strokeChar = '\0';
            _fixedPos = new Hashtable(128);
            _contextPos = new Hashtable(128);
            _locked = false;
            _cycle = 0;
            _words = new string[4];
            ClearCurrentWords();
            _trigrams = null;
            _maxPreds = Int32.MinValue;
            _userWords = null;
            _history = new HistoryType[HistorySize];
            ClearContext();
            _cache = new ArrayList(CacheMax);
            _usedContext = false;
            _useContext = true;
            _autospaced = false;
            _seenSglQuote = _seenDblQuote = false;
        }

        public bool IsOpen
        { get { return _trigrams != null; } }

        public bool IsLocked
        { get { return _locked; } }

        public uint Cycle
        { get { return _cycle; } }

        public string Prefix
        { get { return _prefix.Word; } }

        /// <summary>
        /// Returns an empty string when nothing has been committed yet, because ClearContext fills
        /// _history with HistoryType.Empty.
        /// </summary>
        public string LastWord
        { get { return _history[0].Word; } }

        /// <summary>
        /// Returns a copy, so callers cannot alter the engine's candidates; positions follow
        /// Corner2Index order.
        /// </summary>
        public string[] CurrentWords
        {
            get
            {
                string[] words = new string[4];
                Array.Copy(_words, words, 4);
                return words;
            }
        }

        public bool UsedContext
        { get { return _usedContext; } }

        /// <summary>
        /// Only affects UpdateAfterStroke and CancelStroke when a prefix exists; with an empty
        /// prefix they always search with context, and UpdateDuringStroke and CycleWords never do.
        /// </summary>
        public bool UseContextAfterStroke
        {
            get { return _useContext; }
            set { _useContext = value; }
        }

        /// <summary>
        /// Reads three ASCII files, each starting with a count line: vocabulary lines "word
        /// frequency", prediction rows of four numbers, and optional user lines "text rating",
        /// where the last space separates text (which may contain spaces) from the rating. Any
        /// exception, such as a malformed number or more lines than the count, is printed, the
        /// partial data is released through CloseWords, and false is returned.
        /// </summary>
        public bool
        OpenWords(string vfreq, string id3gram, string ufreq)
        {
            uint N, j, frequency, vCorpusSize, i3Count = 0;
            bool ok = true;
            char[] ws = { ' ' };
            string[] line = null;
            string L;
            StreamReader sr = null;

            try
            {
                //
                // Vocab counts (word frequency):
                //
                sr = new StreamReader(vfreq, Encoding.ASCII);
                L = sr.ReadLine();
                N = UInt32.Parse(L);
                // Entries are filled from index 1, so slot 0 stays null; the comparers rank null
                // below every string, so a successful binary search never lands on 0.
                _trigrams = new Trigram[N + 1];  // pad with one extra element

                j = 1;
                while ((L = sr.ReadLine()) != null)
                {
                    line = L.Split(ws, 2);
                    frequency = UInt32.Parse(line[1]);
                    i3Count += frequency;
                    _trigrams[j++] = new Trigram(line[0], frequency);
                }
                // Integer average frequency per vocabulary word, used to scale user ratings; for
                // example, a total of 1,000,000 over 10,000 words gives 100.
                vCorpusSize = i3Count / N;
                sr.Close();

                //
                // Indexed 3-grams that map two previous words to a predicted word:
                //
                sr = new StreamReader(id3gram, Encoding.ASCII);
                L = sr.ReadLine();
                N = UInt32.Parse(L);

                // Columns follow SetupTrigrams: index of the word two back, index of the previous
                // word, index of the predicted word, and frequency.
                ushort[,] id3grams = new ushort[N, 4];
                j = 0;
                while ((L = sr.ReadLine()) != null)
                {
                    line = L.Split(ws, 4);
                    for (int i = 0; i < 4; i++)
                        id3grams[j, i] = UInt16.Parse(line[i]);
                    j++;
                }
                sr.Close();

                // Must run after the vocabulary is loaded, because it stores prediction tables
                // inside the _trigrams entries that the row indices point to.
                SetupTrigrams(id3grams);

                //
                // Typeable strings (words/text) from user:
                //
                if (ufreq != String.Empty)
                {
                    sr = new StreamReader(ufreq, Encoding.ASCII);
                    L = sr.ReadLine();
                    N = UInt32.Parse(L);

                    _userWords = new VocabType[N];
                    j = 0;
                    while ((L = sr.ReadLine()) != null)
                    {
                        // A line without a space gives k = -1, so Substring throws and the load
                        // fails. Substring(k) keeps the leading space, which UInt32.Parse accepts
                        // as leading white space.
                        int k = L.LastIndexOf(' ');
                        string word = L.Substring(0, k);
                        frequency = UInt32.Parse(L.Substring(k));
                        // clamp the user frequency to [1, 10] and scale it
                        // relative to the average corpus frequency
                        frequency = Math.Min(Math.Max(frequency, 1), 10);
                        // Each rating step halves the weight: rating 10 gives 64, rating 7 gives
                        // 64/8 = 8, and rating 1 gives 64/512 = 0.125 times the average corpus
                        // frequency.
                        double greatest = 64.0 / Math.Pow(2, 10 - frequency);
                        _userWords[j++] = new VocabType(
                            word, (uint)(greatest * vCorpusSize));
                    }
                    sr.Close();
                }
                // Every reader has been closed by now; clearing the reference lets finally close
                // only a reader left open by an exception.
                sr = null;
            }
            catch (Exception se)
            {
                Console.WriteLine(se.Message);
                ok = false;
                CloseWords();  // clean up whatever we have left in memory
            }
            finally
            {
                if (sr != null)
                    sr.Close();
            }
            return ok;
        }

        /// <summary>
        /// Leaves user words, the cache and position tables in place; afterward IsOpen is false,
        /// and stroke methods must not be called until OpenWords runs again, because their searches
        /// read _trigrams.
        /// </summary>
        public void
        CloseWords()
        {
            ClearContext();
            if (_trigrams != null)
            {
                Array.Clear(_trigrams, 0, _trigrams.Length);
                _trigrams = null;
            }
        }

        /// <summary>
        /// Previews candidates while a stroke is still in progress without changing _prefix: it
        /// builds the prospective word (prefix plus ch, or the last character replaced when ch is
        /// its accented form) and shows up to four frequency-ordered completions around the stroke
        /// corner. Context is not used, so _usedContext is cleared through FindWords.
        /// </summary>
        public void
        UpdateDuringStroke(EwRegion corner, char ch, bool isAccent)
        {
            ClearCurrentWords();
            if (Char.IsLetterOrDigit(ch) || Char.IsPunctuation(ch) || Char.IsSymbol(ch))
            {
                string prospect;
                if (isAccent)
                    prospect = _prefix.Word.Remove(_prefix.Word.Length - 1, 1) + ch;
                else
                    prospect = _prefix.Word + ch;

                StringCollection sc = FindWords(prospect, 4, false);
                if (sc != null && sc.Count > 0)
                {
                    CopyStrings(sc, _words, 0, sc.Count);
                    MapWordsToCorners(corner, false);
                }
            }
            _strokeChar = ch;
        }

        /// <summary>
        /// None keeps the automatic space. RemovedOnly deletes it and continues the previous word
        /// as the prefix, as with a joining hyphen. RemovedAndReadded deletes it, appends the
        /// character to the previous word and commits that word again.
        /// </summary>
        public enum Autospace { None, RemovedOnly, RemovedAndReadded };

        // returns how many characters to delete before we write a multi-character
        // sequence (e.g., pressing space after "wor" produces "word "), 0 otherwise
        public int
        UpdateAfterStroke(EwRegion corner, char ch, bool isAccent, out Autospace autospace)
        {
            // Default of 1 covers deleting one character, or the automatic space in the autospace
            // case. Example: after SelectWord turned "he" into "hello " (CompIndex 2), a
            // BottomLeft backspace returns 5 - 2 + 1 = 4, deleting "llo " and leaving "he" as the
            // prefix.
            int bs = 1;
            int len = _prefix.Word.Length;
            autospace = Autospace.None;

            if (ch == '\b')  // backspace
            {
                string backwordChars = String.Empty;

                if (corner == EwRegion.TopLeft)  // only backspace within word
                {
                    if (len == 0)
                    {
                        // With nothing typed, the previous word becomes the prefix again; the
                        // returned 1 deletes the space between them, and its CompIndex is kept.
                        _prefix = HistoryBackward();
                    }
                    else
                    {
                        backwordChars = _prefix.Word.Substring(len-1, 1);
                        _prefix.Word = _prefix.Word.Remove(len-1, 1);
                        // Resets CompIndex once the deletion leaves no completed characters after
                        // it; for example, "hel" with CompIndex 2 becomes "he", so 2 >= 2 resets
                        // it.
                        if (_prefix.CompIndex >= len-1)
                            _prefix.CompIndex = -1;
                    }
                }
                else if (corner == EwRegion.BottomLeft)  // can cross word boundaries
                {
                    if (len == 0)
                    {
                        HistoryType word = HistoryBackward();
                        len = word.Word.Length;
                        if (len > 0)
                        {
                            if (word.CompIndex >= 0)
                            {
                                backwordChars = word.Word.Substring(word.CompIndex);
                                bs = len - word.CompIndex + 1;  // up to and including space
                                _prefix.Word = word.Word.Substring(0, word.CompIndex);
                                _prefix.CompIndex = -1;
                            }
                            else
                            {
                                backwordChars = word.Word;
                                bs = len + 1;  // full word and space
                            }
                        }
                        else
                        {
                            // Nothing typed and no previous word: -1 is returned in place of a
                            // count, and quote tracking is reset.
                            bs = -1;
                            TrackDumbQuotes('\0');
                            DecayPositions(1);
                        }
                    }
                    else
                    {
                        if (_prefix.CompIndex >= 0)
                        {
                            backwordChars = _prefix.Word.Substring(_prefix.CompIndex);
                            bs = len - _prefix.CompIndex;  // without deleting space
                            _prefix.Word = _prefix.Word.Substring(0, _prefix.CompIndex);
                        }
                        else
                        {
                            bs = len;  // up to but not including first char
                            backwordChars = _prefix.Word;
                            _prefix.Word = String.Empty;
                        }
                        _prefix.CompIndex = -1;
                    }
                }

                // Deleted characters are replayed through TrackDumbQuotes; since each quote
                // toggles its flag, removing a quote flips the parity back.
                foreach (char c in backwordChars)
                    TrackDumbQuotes(c);
            }
            else if (Char.IsWhiteSpace(ch))  // space, tab, enter, etc.
            {
                // Whitespace with no word typed, such as a second space or a newline, breaks the
                // context: history is cleared and positions decay twice as fast. Otherwise the
                // typed word is committed.
                if (len == 0)
                {
                    ClearContext();
                    DecayPositions(2);
                }
                else
                {
                    HistoryForward(_prefix.Word, _prefix.CompIndex);
                    _prefix = HistoryType.Empty;
                }
            }
            else if (isAccent)
            {
                // replace last character with accented character
                _prefix.Word = _prefix.Word.Remove(len-1, 1) + ch;
                _prefix.CompIndex = -1;  // decompose now invalid for this word
            }
            else if (Char.IsLetterOrDigit(ch) || Char.IsPunctuation(ch) || Char.IsSymbol(ch))
            {
                // see if it was autospaced earlier by testing if ch is autospaceable
                if (_autospaced)
                {
                    // Example: after SelectWord sends "hello ", a ',' returns RemovedAndReadded,
                    // so "hello" comes back from history, becomes "hello," and is committed again;
                    // the returned 1 deletes the automatic space.
                    autospace = AutospaceTest(ch);
                    if (autospace != Autospace.None)
                    {
                        _prefix = HistoryBackward();
                        _prefix.Word += ch;
                        if (autospace == Autospace.RemovedAndReadded)
                        {
                            HistoryForward(_prefix.Word, _prefix.CompIndex);
                            _prefix = HistoryType.Empty;
                        }
                    }
                }
                // Also reached when no autospace was pending, so ordinary characters simply extend
                // the prefix.
                if (autospace == Autospace.None)
                {
                    _prefix.Word += ch;
                    _prefix.CompIndex = -1;  // decompose now (probably) invalid for this word
                }
                // Called after AutospaceTest so the test sees the quote parity from before this
                // character, which tells an opening quote from a closing one.
                TrackDumbQuotes(ch);
            }
            else  // unknown character
            {
                ClearContext();
                DecayPositions(2);
            }

            // Only a re-added space stays pending; any other stroke ends the autospace state.
            _autospaced = (autospace == Autospace.RemovedAndReadded);

            _locked = false;
            _cycle = 0;
            _strokeChar = '\0';
            ClearCurrentWords();

            // Candidates are refreshed only when there is either a prefix to complete or a last
            // word to predict from. An empty prefix always uses context, because FindWords returns
            // nothing for it otherwise.
            if (_prefix.Word != String.Empty || _history[0].Word != String.Empty)
            {
                StringCollection sc = FindWords(_prefix.Word, 4,
                    _useContext || _prefix.Word == String.Empty);
                if (sc != null && sc.Count > 0)
                {
                    CopyStrings(sc, _words, 0, sc.Count);
                    MapWordsToCorners(corner, _usedContext);
                }
            }
            return bs;
        }

        /// <summary>
        /// Ends a stroke without committing anything, then rebuilds the same candidates
        /// UpdateAfterStroke would; with no stroke corner available, layout starts from
        /// BottomRight.
        /// </summary>
        public void
        CancelStroke()
        {
            _locked = false;
            _cycle = 0;
            _strokeChar = '\0';
            ClearCurrentWords();
            if (_prefix.Word != String.Empty || _history[0].Word != String.Empty)
            {
                StringCollection sc = FindWords(_prefix.Word, 4,
                    _useContext || _prefix.Word == String.Empty);
                if (sc != null && sc.Count > 0)
                {
                    CopyStrings(sc, _words, 0, sc.Count);
                    MapWordsToCorners(EwRegion.BottomRight, _usedContext);
                }
            }
        }

        /// <summary>
        /// Returns the part of the chosen word not yet typed plus a space; for example, prefix
        /// "wor" and "world" give "ld ". The typed length is stored as CompIndex so a later
        /// BottomLeft backspace can remove only "ld ". Next-word predictions are then shown using
        /// context, and _autospaced lets following punctuation pull the word back.
        /// </summary>
        public string
        SelectWord(EwRegion corner)
        {
            string word = GetWordAtCorner(corner);
            if (word != null && word != String.Empty && word[0] != '\0')
            {
                // we will return this
                string sendable = word.Substring(_prefix.Word.Length) + " ";

                HistoryForward(word, _prefix.Word.Length);
                _prefix = HistoryType.Empty;
                _locked = false;
                _cycle = 0;
                _strokeChar = '\0';
                _autospaced = true;

                foreach (char c in sendable)
                    TrackDumbQuotes(c);

                ClearCurrentWords();
                StringCollection sc = FindWords(String.Empty, 4, true);
                if (sc != null && sc.Count > 0)
                {
                    CopyStrings(sc, _words, 0, sc.Count);
                    MapWordsToCorners(corner, true);
                }
                return sendable;
            }
            return String.Empty;
        }

        /// <summary>
        /// Locking succeeds only when a candidate is shown at the corner; unlocking always
        /// succeeds. Returns the resulting lock state.
        /// </summary>
        public bool
        LockWords(EwRegion corner, bool doLock)
        {
            if (doLock)
            {
                if (IsWordAtCorner(corner))
                {
                    _locked = true;
                    _cycle = 0;
                }
            }
            else
            {
                _locked = false;
                _cycle = 0;
            }
            return _locked;
        }

        /// <summary>
        /// Shows the next page of four completions for prefix plus the current stroke character,
        /// without context. It fetches 4 × (cycle + 2) matches and shows those from 4 × (cycle +
        /// 1): at cycle 0 it fetches 8 and shows items 4 to 7, and at cycle 1 it fetches 12 and
        /// shows 8 to 11. When no further items exist, the current words stay and false is
        /// returned.
        /// </summary>
        public bool
        CycleWords(EwRegion corner)
        {
            bool success = false;
            if (!_locked || !IsWordAtCorner(corner))
                return false;

            string wordToComplete = _prefix.Word + _strokeChar;
            StringCollection sc = FindWords(wordToComplete, 4 * (_cycle + 2), false);
            if (sc != null && sc.Count > 0)
            {
                int i = 4 * ((int)_cycle + 1);
                if (sc.Count > i)
                {
                    ClearCurrentWords();
                    CopyStrings(sc, _words, i, sc.Count - i);
                    MapWordsToCorners(corner, false);
                    _cycle++;
                    success = true;
                }
            }
            return success;
        }

        /// <summary>
        /// Forgets the typed word, history, quote parity and pending autospace; the pair cache,
        /// reordered prediction lists and corner positions survive.
        /// </summary>
        public void
        ClearContext()
        {
            for (int i = 0; i < _history.Length; i++)
                _history[i] = HistoryType.Empty;
            _prefix = HistoryType.Empty;
            TrackDumbQuotes('\0');
            _autospaced = false;
        }

        public void
        ClearCurrentWords()
        {
            for (int i = 0; i < _words.Length; i++)
                _words[i] = String.Empty;
        }

        public void
        ClearCache()
        {
            _cache.Clear();
        }

        /// <summary>
        /// Non-corner regions map to index -1 and yield an empty string instead of an index error.
        /// </summary>
        public string
        GetWordAtCorner(EwRegion corner)
        {
            int i = Corner2Index(corner);
            return (i < 0) ? String.Empty : _words[i];
        }

        public bool
        IsWordAtCorner(EwRegion corner)
        {
            string word = GetWordAtCorner(corner);
            return word != null && word != String.Empty;
        }

        /// <summary>
        /// Rows with equal [0] must be adjacent, and within them rows with equal [1] must be
        /// adjacent, because only consecutive runs are grouped; a second separate run for the same
        /// [0] would replace the first table. Example: rows (5,7,9,30), (5,7,12,50), (5,8,3,10)
        /// give entry 5 the table {7: [12, 9], 8: [3]}.
        /// </summary>
        void
        SetupTrigrams(ushort[,] id3grams)
        {
            //
            // Rows are grouped according to:
            //   [0]       trigram index of the word two back
            //   [1]       trigram index of the previous word
            // and each group's predicted words [2] are sorted by
            // descending frequency [3].
            //
            Id3gramSortComparer id3gsc = new Id3gramSortComparer();

            int cnt, i, j, s, e, n;
            cnt = 0;
            // Finds the run [cnt, i) of rows sharing the word two back; i stops at the first
            // differing row or past the end.
            while (cnt <= id3grams.GetUpperBound(0))
            {
                i = cnt;
                while (++i <= id3grams.GetUpperBound(0))
                    if (id3grams[i, 0] != id3grams[cnt, 0])
                        break;

                // The table is keyed by the previous word's index, and each value lists predicted
                // word indices.
                _trigrams[id3grams[cnt, 0]].Bigrams = new Hashtable(i-cnt);
                s = cnt;
                while (s < i)
                {
                    e = s;
                    while (++e != i)
                        if (id3grams[s, 1] != id3grams[e, 1])
                            break;
                    //
                    // Now we know the set for the previous word as [s, e)
                    //
                    ArrayList uis = new ArrayList(e-s);  // unsorted arrays for this set
                    for (j = s; j < e; j++)
                    {
                        ushort[] id4 = new ushort[4];
                        for (n = 0; n < id4.Length; n++)
                            id4[n] = id3grams[j, n];
                        uis.Add(id4);
                    }
                    //
                    // Sort the set according to frequency...
                    //
                    uis.Sort(0, uis.Count, id3gsc);

                    ArrayList assoc = new ArrayList(uis.Count);
                    for (n = 0; n < uis.Count; n++)
                        assoc.Add(((ushort[])uis[n])[2]);

                    _trigrams[id3grams[cnt, 0]].Bigrams[id3grams[s, 1]] = assoc;

                    // Records the longest list, which becomes the growth cap in HistoryForward.
                    if (assoc.Count > _maxPreds)  _maxPreds = assoc.Count;
                    s = e;
                }
                cnt = i;
            }
        }

        /// <summary>
        /// Sums the lengths of every prediction list across all entries, skipping the null slot 0.
        /// </summary>
        uint
        CountTrigrams()
        {
            uint N = 0;
            for (int i = 1; i < _trigrams.Length; i++)
                if (_trigrams[i].Bigrams != null)
                {
                    IDictionaryEnumerator ide = _trigrams[i].Bigrams.GetEnumerator();
                    while (ide.MoveNext())
                    {
                        ArrayList al = (ArrayList)ide.Value;
                        N += (uint)al.Count;
                    }
                }
            return N;
        }

        /// <summary>
        /// Commits a word. It records the pair {word, previous word} at the top of _cache, and when
        /// the two previous words and this word are all in the vocabulary, moves this word to the
        /// front of that context's prediction list, or inserts it there. It then shifts history and
        /// ages corner positions by one. Empty words change nothing.
        /// </summary>
        void
        HistoryForward(string word, int compIndex)
        {
            if (word == String.Empty)
            {
                return;  // empty string has no trigram context
            }

            int index = Array.BinarySearch(_trigrams, word, new TrigramExactComparer());
            // BinarySearch returns a negative value when the word is missing, and cannot return 0
            // for a hit because slot 0 is null; both cases mean "no trigram context".
            if (index <= 0)
                index = 0;  // this word has no trigram context

            //
            // [0] word and compIndex are what we are being asked to move forward
            // [1] word and compIndex are currently last and are now secondToLast
            //
            HistoryType[] bigram = new HistoryType[2];
            // Taken before the history shift, so [1] is the word that preceded this one.
            bigram[1] = _history[0];
            bigram[0] = new HistoryType(word, compIndex, (ushort)index);

            //
            // Update the recent sentence cache...
            // Search entire bigram array for our (word[0], wordToLast[1]) bigram
            // and make it the most recent found and/or added item to the list.
            //
            int existingIndex = SearchCache(bigram);
            MoveAddItemToTop(bigram, existingIndex, _cache, CacheMax);

            if (_history[1].Index != 0 && _history[0].Index != 0 && index != 0)
            {
                //
                // Update the priority of wordPrediction[0] after the current word,
                // snapshotted as wordToLast[1].
                //
                Hashtable bigrams = _trigrams[_history[1].Index].Bigrams;
                ArrayList preds = (bigrams != null) ? (ArrayList)bigrams[_history[0].Index] : null;
                if (preds != null)  // or not found in word prediction engine
                {
                    //
                    // Find index of our word[0] within the list of wordPredictionIndices
                    //
                    int wordIndex = -1;
                    for (int i = 0; i < preds.Count; i++)
                        if (index == (ushort)preds[i])
                        {
                            // found (wordToLast, word) bigram cache in wordPrediction list
                            wordIndex = i;
                            break;
                        }

                    // Indices are inserted as boxed ushort to match the entries SetupTrigrams
                    // stored, so the (ushort) casts in the search loops keep working; a new
                    // prediction displaces the last one once the list reaches _maxPreds.
                    MoveAddItemToTop((ushort)index, wordIndex, preds, _maxPreds);
                }
            }

            for (int i = _history.Length-1; i > 0; i--)
                _history[i] = _history[i-1];
            _history[0] = bigram[0];

            DecayPositions(1);
        }

        /// <summary>
        /// Keeps a most-recent-first list. Example with listMax 3: [a, b, c] and existing c at 2
        /// gives [c, a, b]; a new d then drops b and gives [d, c, a]. An existing entry is replaced
        /// by the passed object, so a cache pair picks up the newest CompIndex.
        /// </summary>
        void
        MoveAddItemToTop(object item, int itemIndex, ArrayList list, int listMax)
        {
            if (itemIndex < 0)  // i.e., a new item, not yet in the list
            {
                if (list.Count == listMax)
                    list.RemoveAt(list.Count - 1);
                list.Insert(0, item);
            }
            else  // existing item
            {
                if (itemIndex != 0)
                {
                    list.RemoveAt(itemIndex);
                    list.Insert(0, item);
                }
            }
        }

        /// <summary>
        /// Pairs match by vocabulary index; when both indices are 0 (words outside the vocabulary),
        /// the words themselves are compared ordinally, so two different unknown words are not
        /// confused. Returns -1 when nothing matches.
        /// </summary>
        int
        SearchCache(HistoryType[] bigram)
        {
            int existingIndex = -1;
            for (int i = 0; i < _cache.Count; i++)
            {
                HistoryType[] ebg = (HistoryType[])_cache[i];

                bool indexPass2 = bigram[1].Index == ebg[1].Index;
                bool indexPass1 = bigram[0].Index == ebg[0].Index;
                if (indexPass2 && (ebg[1].Index == 0))
                    indexPass2 = (String.CompareOrdinal(bigram[1].Word, ebg[1].Word) == 0);
                if (indexPass1 && (ebg[0].Index == 0))
                    indexPass1 = (String.CompareOrdinal(bigram[0].Word, ebg[0].Word) == 0);

                if (indexPass2 && indexPass1)
                {
                    existingIndex = i;  // found (wordToLast, word) bigram in cache
                    break;
                }
            }
            return existingIndex;
        }

        /// <summary>
        /// Pops the most recent word, filling the freed last slot with Empty, and returns Empty
        /// when history is empty. Cache and prediction-list updates made by HistoryForward are not
        /// undone.
        /// </summary>
        HistoryType
        HistoryBackward()
        {
            HistoryType word = _history[0];
            for (int i = 0; i < _history.Length-1; i++)
                _history[i] = _history[i+1];
            _history[_history.Length-1] = HistoryType.Empty;
            DecayPositions(1);
            return word;
        }

        /// <summary>
        /// Places the four candidates, held in rank order from index 0, so a word keeps its corner
        /// across strokes. Words with a remembered position claim that corner, or the nearest free
        /// one, first. The rest fill free corners starting at the stroke corner. Empty slots are
        /// placed too, so the empty string also gets a remembered position.
        /// </summary>
        void
        MapWordsToCorners(EwRegion corner, bool wordsUsedContext)
        {
            Hashtable hRef = null;
            bool[] taken = new bool[4];
            EwRegion[] newCorner = new EwRegion[4];

            hRef = (wordsUsedContext) ? _contextPos : _fixedPos;

            //
            // First, re-map words already known in our position table.
            //
            for (int i = 0; i < _words.Length; i++)
            {
                DecayingPosition dp = (DecayingPosition)hRef[_words[i]];
                if (dp != null)
                    newCorner[i] = FindEmptyCorner(dp.Corner, ref taken);
            }

            //
            // Second, map all completions that are NOT an existing mapping.
            //
            for (int i = 0; i < newCorner.Length; i++)
            {
                // Slots still at their initial value, compared with EwRegion.None, had no
                // remembered position; since four corners serve four words, every slot ends up
                // with a real corner.
                if (newCorner[i] == EwRegion.None)
                    newCorner[i] = FindEmptyCorner(corner, ref taken);
            }

            //
            // Now create/update the context mapping we just determined.
            //
            for (int i = 0; i < _words.Length; i++)
            {
                // Re-adding resets Life to its full seed, so words shown again stay remembered.
                if (_contextPos.ContainsKey(_words[i]))
                    _contextPos.Remove(_words[i]);
                _contextPos[_words[i]] = new DecayingPosition(newCorner[i]);
            }

            //
            // If these words were found without context,
            // then also update the fixed mapping.
            //
            if (!wordsUsedContext)
            {
                for (int i = 0; i < _words.Length; i++)
                {
                    if (_fixedPos.ContainsKey(_words[i]))
                        _fixedPos.Remove(_words[i]);
                    _fixedPos[_words[i]] = new DecayingPosition(newCorner[i]);
                }
            }

            //
            // Now finally re-organize the words to the mappings.
            //
            string[] tempWords = new string[_words.Length];
            _words.CopyTo(tempWords, 0);
            // Moves each ranked word into the slot of the corner it was given, so _words ends up
            // indexed by corner.
            for (int i = 0; i < _words.Length; i++)
            {
                int index = Corner2Index(newCorner[i]);
                _words[index] = tempWords[i];
            }
        }

        /// <summary>
        /// Tries the preferred corner, then its clockwise neighbor, its counter-clockwise neighbor
        /// and finally the opposite corner, marking the chosen one in taken. Returns None only when
        /// all four are taken.
        /// </summary>
        EwRegion
        FindEmptyCorner(EwRegion corner, ref bool[] taken)
        {
            int i = Corner2Index(corner);
            if (!taken[i])
            {
                taken[i] = true;
                return corner;
            }

            EwRegion next = ClockwiseFrom(corner, true);
            i = Corner2Index(next);
            if (!taken[i])
            {
                taken[i] = true;
                return next;
            }

            next = ClockwiseFrom(corner, false);
            i = Corner2Index(next);
            if (!taken[i])
            {
                taken[i] = true;
                return next;
            }

            next = DiagonalFrom(corner);
            i = Corner2Index(next);
            if (!taken[i])
            {
                taken[i] = true;
                return next;
            }

            return EwRegion.None;
        }

        /// <summary>
        /// Ages both position tables together: by one for each word committed or popped, and by two
        /// when the context breaks.
        /// </summary>
        void
        DecayPositions(int lives)
        {
            DecayPositionsHelper(_contextPos, lives);
            DecayPositionsHelper(_fixedPos, lives);
        }

        /// <summary>
        /// Dead keys are collected first because removing entries from a Hashtable while
        /// enumerating it throws.
        /// </summary>
        void
        DecayPositionsHelper(Hashtable hRef, int lives)
        {
            StringCollection deadWords = new StringCollection();

            IDictionaryEnumerator ide = hRef.GetEnumerator();
            while (ide.MoveNext())
            {
                DecayingPosition dp = (DecayingPosition)ide.Value;
                dp.Life -= lives;
                if (dp.Life < 0)
                    deadWords.Add((string)ide.Key);
            }
            for (int i = 0; i < deadWords.Count; i++)
                hRef.Remove(deadWords[i]);
        }

        int
        Corner2Index(EwRegion corner)
        {
            switch (corner)
            {
            case EwRegion.TopLeft:     return 0;
            case EwRegion.TopRight:    return 1;
            case EwRegion.BottomRight: return 2;
            case EwRegion.BottomLeft:  return 3;
            default:    return -1;
            }
        }

        EwRegion
        Index2Corner(int i)
        {
            switch (i)
            {
            case 0:  return EwRegion.TopLeft;
            case 1:  return EwRegion.TopRight;
            case 2:  return EwRegion.BottomRight;
            case 3:  return EwRegion.BottomLeft;
            default: return EwRegion.None;
            }
        }

        /// <summary>
        /// Shifts the numeric value of the corner one bit left for clockwise or right for
        /// counter-clockwise, wrapping values above 8 to 1 and 0 to 8; for example, 8 shifted left
        /// is 16 and wraps to 1. This cycles through four corners only when their values are the
        /// single bits 1, 2, 4 and 8.
        /// </summary>
        EwRegion
        ClockwiseFrom(EwRegion corner, bool clockwise)
        {
            byte et = (byte)corner;
            if (clockwise)
                et <<= 1;
            else
                et >>= 1;

            if (et > 8)
                et = 1;
            else if (et == 0)
                et = 8;

            return (EwRegion)et;
        }

        /// <summary>
        /// Two clockwise steps give the opposite corner.
        /// </summary>
        EwRegion
        DiagonalFrom(EwRegion corner)
        {
            corner = ClockwiseFrom(corner, true);
            return ClockwiseFrom(corner, true);
        }

        /// <summary>
        /// A null or empty source, or a null destination, leaves dst unchanged.
        /// </summary>
        public static void
        AppendStrings(StringCollection src, StringCollection dst)
        {
            if (src == null || dst == null)  return;
            if (src.Count == 0)  return;

            string[] array = new string[src.Count];
            src.CopyTo(array, 0);
            dst.AddRange(array);
        }

        /// <summary>
        /// Replaces the contents of dst; an empty src still clears dst, but a null src or dst
        /// leaves both untouched.
        /// </summary>
        public static void
        CopyStrings(StringCollection src, StringCollection dst)
        {
            if (src == null || dst == null)  return;
            dst.Clear();
            if (src.Count == 0)  return;

            string[] array = new string[src.Count];
            src.CopyTo(array, 0);
            dst.AddRange(array);
        }

        /// <summary>
        /// Blanks all of dst first, so unused slots become empty strings. The caller must keep
        /// count within dst.Length and start + count within src.Count; the callers here pass at
        /// most four items, because each search was capped at four past the start.
        /// </summary>
        public static void
        CopyStrings(StringCollection src, string[] dst, int start, int count)
        {
            if (src == null || dst == null)
                return;
            for (int i = 0; i < dst.Length; i++)
                dst[i] = String.Empty;
            if (src.Count == 0)
                return;

            for (int i = 0; i < count; i++)
                dst[i] = src[start + i];
        }

        public static void
        MoveStrings(StringCollection src, StringCollection dst)
        {
            CopyStrings(src, dst);
            src.Clear();
        }

        /// <summary>
        /// Removes up to n strings from one end and stops early when the collection runs out.
        /// </summary>
        public static void
        RemoveStrings(StringCollection sc, int n, bool fromEnd)
        {
            for (int i = 0; i < n; i++)
            {
                if (sc.Count <= 0)  break;
                sc.RemoveAt((fromEnd) ? (sc.Count-1) : 0);
            }
        }

        /// <summary>
        /// Routes the search: with context, a prefix gets context completions and an empty prefix
        /// gets pure predictions (null when there is no history); without context, a prefix gets
        /// frequency completions and an empty prefix gets null. Only the context-free route clears
        /// _usedContext; the context routes can only set it.
        /// </summary>
        StringCollection
        FindWords(string prefix, uint max, bool useContext)
        {
            StringCollection completions = null;

            if (useContext)
            {
                if (prefix != String.Empty)
                    completions = FindContextCompletions(prefix, max);
                else
                    completions = FindPurePredictions(max);
            }
            else
            {
                if (prefix != String.Empty)
                    completions = FindFixedCompletions(prefix, max, null);

                // Must clear the flag, since no trigram context was used...
                _usedContext = false;
            }
            return completions;
        }

        /// <summary>
        /// Collects the vocabulary run matching the prefix plus matching user words not already in
        /// that run, sorts all of them by descending frequency (unstable, so ties may fall in any
        /// order) and keeps up to max, skipping exceptions without counting them toward max.
        /// Returns null when nothing matches at all.
        /// </summary>
        StringCollection
        FindFixedCompletions(string prefix, uint max, StringCollection exceptions)
        {
            VocabType[] prefixedTrigrams = null;
            ArrayList userWords = null;
            int iRangeStart, iRangeEnd;

            if (GetMatchingPrefixRange(prefix, out iRangeStart, out iRangeEnd))
            {
                //
                // Match every string whose first [prefix.Length] characters match prefix.
                //
                prefixedTrigrams = new VocabType[iRangeEnd - iRangeStart + 1];
                for (int i = iRangeStart; i <= iRangeEnd; i++)
                    prefixedTrigrams[i-iRangeStart] = _trigrams[i].Vocab;
            }

            //
            // Add matching user words, avoiding duplicates...
            //
            if (_userWords != null)
            {
                // User words are scanned linearly on every call; a user word can therefore rank
                // anywhere among corpus words according to its scaled frequency.
                for (int i = 0; i < _userWords.Length; i++)
                {
                    if (IsPrefix(_userWords[i].Word, prefix) == 0)
                    {
                        bool unique = true;
                        if (prefixedTrigrams != null)
                        {
                            for (int j = 0; j < prefixedTrigrams.Length; j++)
                            {
                                if (prefixedTrigrams[j] == _userWords[i])
                                {
                                    unique = false;
                                    break;
                                }
                            }
                        }
                        if (unique)
                        {
                            if (userWords == null)
                                userWords = new ArrayList(_userWords.Length);
                            userWords.Add(_userWords[i]);
                        }
                    }
                }
            }

            int prefixedCount = (prefixedTrigrams != null) ? prefixedTrigrams.Length : 0;
            int userCount = (userWords != null) ? userWords.Count : 0;
            if (prefixedCount + userCount == 0)
                return null;

            VocabType[] hVocabs = new VocabType[prefixedCount + userCount];
            if (prefixedTrigrams != null)
                prefixedTrigrams.CopyTo(hVocabs, 0);
            if (userWords != null)
                userWords.CopyTo(hVocabs, prefixedCount);

            Array.Sort(hVocabs, new VocabSortComparer());

            StringCollection sc = new StringCollection();
            for (int i = 0; i < hVocabs.Length && sc.Count < max; i++)
            {
                if (exceptions == null || !exceptions.Contains(hVocabs[i].Word))
                    sc.Add(hVocabs[i].Word);
            }
            return sc;
        }

        /// <summary>
        /// Fills up to max completions in three tiers without duplicates: pairs from the cache
        /// whose earlier word is the last committed word, then trigram predictions, then frequency
        /// completions. Each tier keeps only words starting with the prefix, and the first two set
        /// _usedContext.
        /// </summary>
        StringCollection
        FindContextCompletions(string prefix, uint max)
        {
            //
            // 1. Exact trigram context matches
            //
            StringCollection sc = new StringCollection();
            for (int i = 0; i < _cache.Count && sc.Count < max; i++)
            {
                HistoryType[] ebg = (HistoryType[])_cache[i];

                // Uses the same match rule as SearchCache: equal indices, plus an ordinal word
                // comparison when the index is 0.
                bool indexPass2 = ebg[1].Index == _history[0].Index;
                if (indexPass2 && (ebg[1].Index == 0))
                    indexPass2 = (String.CompareOrdinal(ebg[1].Word, _history[0].Word) == 0);

                string next = ebg[0].Word;
                if (indexPass2 && IsPrefix(next, prefix) == 0 && !sc.Contains(next))
                {
                    sc.Add(next);
                    _usedContext = true;
                }
            }

            // 2. Bigram trigram context matches
            if (sc.Count < max && _history[0].Index != 0)
            {
                // When the word before the last one is also in the vocabulary, the prediction list
                // for that two-word context is used; it is ordered by frequency and then by recent
                // use through HistoryForward.
                if (_history[1].Index != 0)
                {
                    Hashtable bigrams = _trigrams[_history[1].Index].Bigrams;
                    ArrayList preds = (bigrams != null) ? (ArrayList)bigrams[_history[0].Index] : null;

                    if (preds != null)
                    {
                        //
                        // Search through all unigram indexes that follow this word
                        // so that we can transform them into Strings.
                        //
                        for (int i = 0; i < preds.Count && sc.Count < max; i++)
                        {
                            string next = _trigrams[(ushort)preds[i]].Word;
                            if (IsPrefix(next, prefix) == 0 && !sc.Contains(next))
                            {
                                sc.Add(next);
                                _usedContext = true;
                            }
                        }
                    }
                }
                else
                {
                    // Without a usable earlier word, the last word's own table is used: its keys
                    // are words seen directly after it, ordered by how many different words
                    // followed that pair.
                    Hashtable hRef = _trigrams[_history[0].Index].Bigrams;
                    if (hRef != null)
                    {
                        int i = 0;
                        DictionaryEntry[] bucketDs = new DictionaryEntry[hRef.Count];
                        IDictionaryEnumerator ide = hRef.GetEnumerator();
                        while (ide.MoveNext())
                            bucketDs[i++] = ide.Entry;
                        Array.Sort(bucketDs, new BigramSortComparer());

                        for (i = 0; i < bucketDs.Length && sc.Count < max; i++)
                        {
                            string next = _trigrams[(ushort)bucketDs[i].Key].Word;
                            if (IsPrefix(next, prefix) == 0 && !sc.Contains(next))
                            {
                                sc.Add(next);
                                _usedContext = true;
                            }
                        }
                    }
                }
            }

            // 3. Fixed position matches
            if (sc.Count < max)
            {
                // Passes sc as exceptions, so words already offered by the context tiers are not
                // repeated.
                uint rest = max - (uint)sc.Count;
                AppendStrings(FindFixedCompletions(prefix, rest, sc), sc);
            }

            return sc;
        }

        /// <summary>
        /// Offers next-word predictions with no prefix, using the cache tier and trigram tier of
        /// FindContextCompletions without a prefix filter. Returns null when no word has been
        /// committed, and possibly an empty collection otherwise.
        /// </summary>
        StringCollection
        FindPurePredictions(uint max)
        {
            if (_history[0].Word == String.Empty)
                return null;  // no context to return

            //
            // Exact trigram context matches
            //
            StringCollection sc = new StringCollection();
            for (int i = 0; i < _cache.Count && sc.Count < max; i++)
            {
                HistoryType[] ebg = (HistoryType[])_cache[i];

                bool indexPass2 = ebg[1].Index == _history[0].Index;
                if (indexPass2 && (ebg[1].Index == 0))
                    indexPass2 = (String.CompareOrdinal(ebg[1].Word, _history[0].Word) == 0);

                string next = ebg[0].Word;
                if (indexPass2 && !sc.Contains(next))
                {
                    sc.Add(next);
                    _usedContext = true;
                }
            }

            // Bigram trigram context matches
            if (sc.Count < max && _history[0].Index != 0)
            {
                if (_history[1].Index != 0)
                {
                    Hashtable bigrams = _trigrams[_history[1].Index].Bigrams;
                    ArrayList preds = (bigrams != null) ? (ArrayList)bigrams[_history[0].Index] : null;

                    if (preds != null)
                    {
                        for (int i = 0; i < preds.Count && sc.Count < max; i++)
                        {
                            string next = _trigrams[(ushort)preds[i]].Word;
                            if (!sc.Contains(next))
                            {
                                // A capitalized prediction is offered only after a capitalized
                                // last word; for example, "Paris" is skipped after "the", but
                                // "York" passes after "New". Cache entries are not filtered this
                                // way.
                                if (!Char.IsUpper(next[0]) || Char.IsUpper(_history[0].Word[0]))
                                {
                                    sc.Add(next);
                                    _usedContext = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    Hashtable hRef = _trigrams[_history[0].Index].Bigrams;
                    if (hRef != null)
                    {
                        int i = 0;
                        DictionaryEntry[] bucketDs = new DictionaryEntry[hRef.Count];
                        IDictionaryEnumerator ide = hRef.GetEnumerator();
                        while (ide.MoveNext())
                            bucketDs[i++] = ide.Entry;
                        Array.Sort(bucketDs, new BigramSortComparer());

                        for (i = 0; i < bucketDs.Length && sc.Count < max; i++)
                        {
                            string next = _trigrams[(ushort)bucketDs[i].Key].Word;
                            if (!sc.Contains(next))
                            {
                                if (!Char.IsUpper(next[0]) || Char.IsUpper(_history[0].Word[0]))
                                {
                                    sc.Add(next);
                                    _usedContext = true;
                                }
                            }
                        }
                    }
                }
            }

            return sc;
        }

        /// <summary>
        /// Binary search lands anywhere inside the run of words starting with prefix; both ends
        /// walk outward until a word stops matching, then step back by one. Example: [null, "the",
        /// "then", "there", "tho"] with "the" gives start 1 and end 3. The start walk stops at 0 so
        /// the null slot is never read.
        /// </summary>
        bool
        GetMatchingPrefixRange(string prefix, out int start, out int end)
        {
            start = end = Array.BinarySearch(_trigrams, prefix, new TrigramPrefixComparer());
            if (start > 0 && end > 0)
            {
                while (start > 0 && IsPrefix(_trigrams[start].Word, prefix) == 0)
                    start--;

                while (end < _trigrams.Length && IsPrefix(_trigrams[end].Word, prefix) == 0)
                    end++;

                start += 1;
                end -= 1;
            }
            return (start > 0 && end > 0);
        }

        /// <summary>
        /// Counts only straight quotes; each one toggles its flag, so the flag is true after an odd
        /// number. '\0' resets both flags.
        /// </summary>
        void
        TrackDumbQuotes(char ch)
        {
            if (ch == '\0')
            {
                _seenSglQuote = _seenDblQuote = false;
            }
            else if (ch == '\'')
            {
                _seenSglQuote = !_seenSglQuote;
            }
            else if (ch == '"')
            {
                _seenDblQuote = !_seenDblQuote;
            }
        }

        /// <summary>
        /// Classifies a character typed right after an automatic space: a quote closes only when an
        /// opening one is pending; joining characters give RemovedOnly; closing punctuation and the
        /// listed symbol code points give RemovedAndReadded; anything else keeps the space. A
        /// literal 0 here is Autospace.None, the enum's first member.
        /// </summary>
        Autospace
        AutospaceTest(char ch)
        {
            Autospace test;
            switch ((ushort)ch)
            {
            case '\'':   test = (_seenSglQuote) ? Autospace.RemovedAndReadded : 0; break;
            case '"':    test = (_seenDblQuote) ? Autospace.RemovedAndReadded : 0; break;
            case '-': case '/': case '@': case '\\': case '^': case '_': case '\x2014':
                         test = Autospace.RemovedOnly; break;
            case '!': case '%': case ')': case ',': case '.': case ':': case ';': case '>':
            case '?': case ']': case '}': case '\xa2': case '\xae': case '\xb0': case '\xb2':
            case '\xb3': case '\xb4': case '\xbb': case '\x2019': case '\x201d': case '\x2030':
            case '\x2122':
                         test = Autospace.RemovedAndReadded; break;
            default:     test = Autospace.None; break;
            }
            return test;
        }

        /// <summary>
        /// Orders prediction rows by descending frequency in column 3.
        /// </summary>
        class Id3gramSortComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                ushort[] tx = (ushort[])x;
                ushort[] ty = (ushort[])y;

                if (tx[3] < ty[3])
                    return 1;
                else if (tx[3] > ty[3])
                    return -1;

                return 0;
            }
        }

        /// <summary>
        /// Orders vocabulary entries by descending frequency, so the most frequent completion comes
        /// first.
        /// </summary>
        class VocabSortComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                VocabType vx = (VocabType)x;
                VocabType vy = (VocabType)y;

                if (vx.Frequency < vy.Frequency)
                    return 1;
                else if (vx.Frequency > vy.Frequency)
                    return -1;

                return 0;
            }
        }

        /// <summary>
        /// Orders table entries by descending prediction-list length, putting the following words
        /// with the most continuations first.
        /// </summary>
        class BigramSortComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                ArrayList dx = (ArrayList)((DictionaryEntry)x).Value;
                ArrayList dy = (ArrayList)((DictionaryEntry)y).Value;

                if (dx.Count < dy.Count)
                    return 1;
                else if (dx.Count > dy.Count)
                    return -1;
                return 0;
            }
        }

        /// <summary>
        /// Array.BinarySearch passes the array element as x and the searched word as y; the null
        /// slot 0 ranks below every word.
        /// </summary>
        class TrigramExactComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                Trigram bx = (Trigram)x;
                if (bx == null)
                    return -1;
                return String.CompareOrdinal(bx.Word, (string)y);
            }
        }

        /// <summary>
        /// Uses IsPrefix, so any word beginning with the searched text counts as a hit, which
        /// GetMatchingPrefixRange then widens to the whole run.
        /// </summary>
        class TrigramPrefixComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                Trigram bx = (Trigram)x;
                if (bx == null)
                    return -1;
                return IsPrefix(bx.Word, (string)y);
            }
        }
    }
}
