using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace CalvoTia.ST
{
public class SpellTime : Component
{
	public const int ST_MAX_WORD_LEN = 40;
	public const int ST_MAX_SUG_WORDS = 12;

	// Flags for Alternate Word Lookup
	public const int ST_GET_ALTERNATES= 1;

	// Flags for Spelling Check Mode
	public const int ST_INTERACTIVE = 1;
	public const int ST_BEEP = 2;

	// Global Flags
	public const int STFLAG_USE_APOSTROPHE = 1;
	public const int STFLAG_SPANISH_DLG = 2;
	public const int STFLAG_APOSTROPHE_JOINER = 4;
	public const int STFLAG_NO_NUM_IN_WORD = 8;
	public const int STFLAG_DUTCH_DLG = 16;
	public const int STFLAG_GERMAN_DLG = 32;
	public const int STFLAG_FRENCH_DLG = 64;
	public const int STFLAG_ALL_CAPS_TO_LOWER = 128;

	// Spelling Checker Client Actions
	public const int ST_IGNORE = 1;
	public const int ST_REPLACE = 2;
	public const int ST_REFRESH = 4;
	public const int ST_TOO_LONG = 8;
	public const int ST_ERROR = 16;
	public const int ST_EXIT = 32;
	public const int ST_ADD = 64;
	public const int ST_INPUT = 128;
	public const int ST_ALL = 256;

	// General Processing Returns
	public const int STD_FOUND = 1;
	public const int STD_NOT_FOUND = 0;
	public const int STD_ERROR = -1;

	internal const int ST_SMALL_SIZE = 62;

	// Code Offsets in the Index File
	internal const byte ST_DISK = 0;
	internal const byte ST_MEM = 1;

	internal const int ST_BUF_SIZE = 2048;
	internal const int ST_MAX_LIST_LEN = 100000;
	internal const char ST_DELIM = '.';

	internal bool StInitialized;
	internal string MainDict;
	internal string DataDict;
	internal int[,] IndexPtr;
	internal ushort[,][] DictData;
	internal int[,] IndexSize;
	internal int[,] IndexHalfSize;
	internal byte[,] IndexLoc;
	internal ushort StSize;
	internal int StMaxLevels;
	internal int RevId;
	internal bool IsWideDict;
	internal int IndexFileLen;
	internal ushort[] UprChar;
	internal ushort[] LwrChar;
	internal ushort[] DictToLwr;
	internal ushort[] UprToLwr;
	internal ushort[] LwrToUpr;
	internal ushort[] LwrToDict;
	internal ushort BaseUprChar;
	internal ushort BaseLwrChar;
	internal ushort LastUprChar;
	internal ushort LastLwrChar;
	internal string StUserDict;
	internal string TempString;
	internal int DlgX;
	internal int DlgY;
	internal int TotalSugWords;
	internal string StReplace;
	internal int StResult;
	internal int StFlags;
	internal string CurInputWord;
	internal int StTotalVowels;
	/// <summary>
	/// These defaults fit byte dictionaries. SpellInit raises them to 65535 and 65534 for wide
	/// dictionaries.
	/// </summary>
	internal ushort ST_NEW_STREAM = 255;
	internal ushort ST_END_OF_WORD = 254;
	internal string UserList = "";
	internal string SmallWordList = "";
	internal string AuxList = "";
	internal string[] SugWord = new string [ST_MAX_SUG_WORDS];
	internal ushort[] StVowelIdx1 = new ushort [256];
	internal ushort[] StVowelIdx2 = new ushort [256];

#region PUBLIC METHODS
	public SpellTime()
	{
		SpellInit("", 0);
	}


	public SpellTime(string DictName, int flags)
	{
		 SpellInit(DictName, flags);
	}


	public bool StSwitchDict(string DictName)
	{
		// This is set so SpellDict could still run if loading fails. SpellInit clears it again at
		// its start.
		StInitialized = true;
		return SpellInit(DictName, 0);
	}


	private bool SpellInit(string DictName, int flags)
	{
		int i, j;
		BinaryReader f;
		StreamReader s;
		bool AutoLocated = (DictName == "");

		// The license check runs before anything is loaded, using the key file when no key was
		// provided.
		CheckEval(false, "");
		// Use the default dictionary name if none is given by the client application.
		if (DictName == "")
			DictName = "dict35.d";
		StFlags = flags;
		StInitialized = false;
		
		// Locate the dictionary file.
		if (!LocateDict(DictName)) // failure
		{
			if (AutoLocated)
				MessageBox.Show("Dictionary files not accessible in the current folder or in any search folders.");
			else
				MessageBox.Show("Dictionary file not accessible: " + DictName);
			return false;
		}
		
		DataDict = MainDict + ".D";

		// Check the revision number in the SpellTime Index File
		TempString = MainDict + ".I";
		// Get the length of the index file
		IndexFileLen = GetFileLength(TempString);
		if (!ReadDictRev(TempString))
			return false;

		// Load the SpellTime Index File	
		try
		{
			f = new BinaryReader(File.OpenRead(TempString));
			StSize = f.ReadUInt16();
			UprChar = new ushort[StSize+1];
			LwrChar = new ushort[StSize+1];
			for (i = 0; i < StSize;i++)
				UprChar[i] = f.ReadUInt16();

			for (i = 0; i < StSize;i++)
				LwrChar[i] = f.ReadUInt16();
		}
		catch
		{
			MessageBox.Show("Error reading the character set from the dictionary file");
			return false;
		}

		// Code 0 never stands for a character, so letters are coded 1..StSize-1 and every table
		// below is sized to hold the extra slot.
		StSize++;


		if (IsWideDict)
		{
			StMaxLevels = 10;
			ST_NEW_STREAM = 65535;
			ST_END_OF_WORD = 65534;
		}
		else
		{
			// Codes above (StMaxLevels+1)*StSize are read as stream markers, so the levels must
			// stay below the reserved 254 and 255. For example, StSize 27 gives 252/27-2 = 7
			// levels, and codes up to 8*27 = 216.
			StMaxLevels = (252/StSize)-2;
		}

		IndexPtr = new int[StSize,StSize];
		DictData = new ushort [StSize,StSize][];
		IndexSize = new int[StSize,StSize];
		IndexHalfSize = new int[StSize,StSize];
		IndexLoc = new byte [StSize,StSize];

		BuildCharMap();

		for (i = 0; i < StSize; i++)
			for (j = 0; j < StSize; j++)
				try
				{
					IndexPtr[i,j] = f.ReadInt32();
				}
				catch
				{
					MessageBox.Show("Error reading the index pointers from the dictionary file");
					return false;
				}

		for (i = 0; i < StSize; i++)
			for (j = 0; j < StSize; j++)
				try
				{
					IndexSize[i,j] = f.ReadInt32();
				}
				catch
				{
					MessageBox.Show("Error reading the index sizes from the dictionary file");
					return false;
				}

		for (i = 0; i < StSize; i++)
			for (j = 0; j < StSize; j++)
				try
				{
					IndexHalfSize[i,j] = f.ReadInt32();
				}
				catch
				{
					MessageBox.Show("Error reading the index break data from the dictionary file");
					return false;
				}
		f.Close();

		for (i = 0; i < StSize; i++ )
			for (j = 0; j < StSize; j++ )
				IndexLoc[i,j] = ST_DISK;

		// Read the list of small words (up to 2 letters long)
		TempString = MainDict + ".s";
		try
		{
			s = File.OpenText(TempString);
		}
		catch
		{
			MessageBox.Show("Can not open the small word dictionary file.");
			return false;
		}

		try
		{
			SmallWordList = s.ReadLine();
		}
		catch
		{
			MessageBox.Show("Error reading the small word dictionary file");
			return false;
		}
		s.Close();

		// Read the user's dictionary file
		StUserDict = MainDict + ".u";

		if (!ReadUserDict(StUserDict))
			return false;

		DlgX = DlgY = -1;
		TotalSugWords = 0;
		StReplace = "";

		// Set the vowel list
		StTotalVowels = 7;
		StVowelIdx2[0] = 1;
		StVowelIdx2[1] = 5;
		StVowelIdx2[2] = 9;
		StVowelIdx2[3] = 15;
		StVowelIdx2[4] = 21;
		StVowelIdx2[5] = 23;
		StVowelIdx2[6] = 25;
		if ((StSize == 54) && (UprChar[0] == 'A') && (UprChar[26] == 'a'))
		{
			for (i = 0; i < StTotalVowels; i++)
				StVowelIdx2[i+7] = (byte) (StVowelIdx2[i]+26);
			StTotalVowels += 7;
		}

		for (i = 0; i < AddVowelCount; i++)
		{
			StVowelIdx2[StTotalVowels] = LwrToDictCode(AddVowel[i]);
			++StTotalVowels;
		}
		for (i = 0; i < StTotalVowels; i++)
			StVowelIdx1[i] = (byte) (StVowelIdx2[i]-1);

		StInitialized = true;
		return true;
	}


	public int StParseLine(string CurLine, ref string OutCurWord, ref int WordIndex, ref int CurIndex, int LineLen)
	{
		int i;
		char c = '\0';
		char[] cw = new char[ST_MAX_WORD_LEN];
		bool ApostFlag;
		bool TestFlag;

		// The loop repeats while a digit was met, so words that contain digits are skipped when
		// STFLAG_NO_NUM_IN_WORD is set.
		do
		{
			ApostFlag = TestFlag = false;
			i = 0;
			while (CurIndex < LineLen)
			{
				c = CurLine[CurIndex];

				if (c == '\'')
				{
					ApostFlag = true; // Apostrophe not first char of word
					if ((i == 0) && ((StFlags & STFLAG_USE_APOSTROPHE) == 0))
						goto bottom;
				}

				if (StIsUpper(c) || StIsLower(c))
					goto foundone;
				if (((StFlags & STFLAG_NO_NUM_IN_WORD) != 0) && 
						('0' <= c) && (c <= '9'))
				{
					TestFlag = true; // Digit not first char of word
					goto foundone;
				}

				bottom:
					if (0 < i)
						break;
					CurIndex++;
					ApostFlag = false;
					continue;

				foundone:
					cw[i] = c;
					if (i == 0)
						WordIndex = CurIndex;
					CurIndex++;
					i++;
					// Longer words are cut at ST_MAX_WORD_LEN characters, and the rest is parsed
					// as a new word.
					if (i == ST_MAX_WORD_LEN)
						break;
			}

			if (0 < i)
			{
				if (((StFlags & STFLAG_APOSTROPHE_JOINER) != 0) & ApostFlag)
				{
					i = ApplyApostropheSplitter(cw, i, ref CurIndex);
				}
				OutCurWord = new string(cw,0,i);
			}
		} while (((StFlags & STFLAG_NO_NUM_IN_WORD ) != 0) & TestFlag);

		// A return of 0 means the end of the line has been reached.
		if (0 < i)
			return(i);
		return(0);
	}


	public int SpellString(string InString, out string OutBuf)
	{
		string CurWord = "";
		int WordLen;
		int CorrCount = 0;
		int WordIndex, LineIndex, LineLen;
		int sw_result;

		DrawEval(true);

		WordIndex = LineIndex = 0;
		LineLen = InString.Length;
		OutBuf = InString;
		// OutBuf is parsed again after each replacement. ReplaceWord shifts LineIndex and LineLen
		// so that parsing goes on after the new word.
		while ((WordLen = StParseLine(OutBuf,ref CurWord,ref WordIndex,ref LineIndex,LineLen)) > 0)
		{
			// A first, non-interactive call decides whether the dialog is needed at all.
			if (!SpellWord(CurWord,0,out sw_result)) // Not unambiguously found
			{
				if ((ST_ERROR & sw_result) != 0) // An internal error occured
					return -1;

				// Prompt the user.
				SpellWord(CurWord, ST_INTERACTIVE, out sw_result);
				
			    if ((sw_result & ST_ERROR) != 0) // An internal error occured
					return -1;
				if ((sw_result & ST_EXIT) != 0) // User quit all checking
					return CorrCount;

				// StReplace can be set either by the dialog or by a replace entry in the history.
				if (StReplace.Length > 0)
				{
					OutBuf = ReplaceWord(OutBuf,CurWord,WordIndex,ref LineIndex,ref LineLen,StReplace);
			    }
				
				if ((sw_result & (ST_IGNORE | ST_REPLACE | ST_ADD | ST_INPUT)) != 0)
				{
					CorrCount++;
				}
			}
		}
		return(CorrCount);
	}

	public bool SpellWord(string InputWord, int flag, out int ResultCode)
	{
		DrawEval((flag & ST_INTERACTIVE) != 0);

		StResult = ResultCode = 0;
		StReplace = "";
		string str_lwr, str_lwr_beg;
		int len = InputWord.Length;
		if (len > ST_MAX_WORD_LEN)
		{
			StResult = ResultCode = ST_TOO_LONG;
			return false;
		}

		int i;
		// A word with no ASCII lower-case letter is treated as all capitals and lowered before
		// lookup.
		if ((StFlags & STFLAG_ALL_CAPS_TO_LOWER) != 0)
		{
			for (i = 0; i < len; i++)
			{
				if (('a' <= InputWord[i]) && (InputWord[i] <= 'z'))
					break;
			}
			if (i == len)
				InputWord = InputWord.ToLower();
		}

		str_lwr = StStrLwr(InputWord);
		// Unless apostrophes belong to words, a trailing 's or ' is dropped before lookup.
		// SpellConvert puts it back onto suggestions.
		if ((StFlags & STFLAG_USE_APOSTROPHE) == 0)
		{
			if ((len >= 2) && (str_lwr[len-1] == 's') && (str_lwr[len-2] == '\''))
			{
				len-=2;
				str_lwr =	str_lwr.Substring(0,len);
			}
			else if ((len > 1) && (str_lwr[len-1] == '\''))
			{
				len--;
				str_lwr =	str_lwr.Substring(0,len);
			}
		}

		// Quick return for a single character
		if (len == 1)
			return(true);

		// A history hit returns false only for replace entries. Ignore entries count as correct.
		if (CheckSpellHist(str_lwr, len))	// SpellHist list triggered
		{
			if (StReplace.Length != 0)
				StReplace = SpellConvert(StReplace,InputWord);
			ResultCode = StResult;
			if ((StResult & ST_REPLACE) != 0)
				return(false);
			return(true);
		}

		// Look for the word in the main dictionary
		int sd_ret;

		// The first pass is an exact lookup. The second pass, with ST_GET_ALTERNATES, collects
		// suggestions.
		sd_ret = SpellDict(str_lwr, len, 0);
		if (sd_ret == 1)
		{
			ResultCode = StResult;
			return(true);
		}

		// Look for the alternatives with lower case, but get out if error ocurred
		if (sd_ret == -1)
		{
			StResult = ResultCode = ST_ERROR;
			return(false);
		}

		sd_ret = SpellDict(str_lwr, len, ST_GET_ALTERNATES);

		if (sd_ret == 1)
		{
			ResultCode = StResult;
			return(true);
		}

		if (sd_ret == -1)
		{
			StResult = ResultCode = ST_ERROR;
			return(false);
		}

		// Suggestions take on the capitalization and possessive ending of the input word.
		for (i = 0; i < TotalSugWords; i++)
			SugWord[i] = SpellConvert(SugWord[i],InputWord);

		// Not interactive, so return with a false boolean
		if ((flag & ST_INTERACTIVE) == 0)
		{
			ResultCode = StResult;
			return(false);
		}

		// Open the dialog form in interactive mode.
		Form dlg = new spldlg_suggest(this);
		CurInputWord = InputWord;
		bool Result = (DialogResult.OK == dlg.ShowDialog());
		dlg.Dispose();

		// ST_REFRESH is set after every dialog.
		StResult |= ST_REFRESH;

		if (((StResult & ST_IGNORE) != 0) && ((StResult & ST_ALL) != 0))
		{
			ToSpellHist(str_lwr,'I',"");
		}
		else if (((StResult & ST_REPLACE) != 0) || ((StResult & ST_INPUT) != 0))
		{
			string TmpRepl;

			TmpRepl = StReplace;
			StReplace = StStrLwr(StReplace);
			len = StReplace.Length;
			if ((StFlags & STFLAG_USE_APOSTROPHE) == 0)
			{
				if ((len >= 2) && (StReplace[len-1] == 's') && (StReplace[len-2] == '\''))
				{
					len-=2;
					StReplace = StReplace.Substring(0,len);
				}
				else if ((len > 1) && (StReplace[len-1] == '\''))
				{
					len--;
					StReplace = StReplace.Substring(0,len);
				}
			}

			if ((StResult & ST_ALL) != 0)
			{
				ToSpellHist(str_lwr,'R',StReplace);
			}

			StReplace = TmpRepl;
		}
		else if ((StResult & ST_ADD) != 0)
		{
			ToUserDict(str_lwr);
		}
		ResultCode = StResult;
		return(false);
	}

	/*
	 * Workhorse Word Lookup | Suggestion Spelling Dictionary Function
	 */
	public int SpellDict(string CheckWord, int CheckWordLen, int flags)
	{
		int i, j, k;

		int CurLevel = 0;
		int prev_i = 0;
		int WordLen;
		int FirstVowelIdx, SecondVowelIdx;

		int TmpPtr;
		int TmpIdx, TmpSize;
		int BestMatchCount;
		int BestMatchIdx;
		int MinMatchCount;
		int[] FoundLevelIdx = new int [11];
		int[] SugWordMatch = new int [ST_MAX_SUG_WORDS];

		bool IsFirstSearch;
		bool IsLastEntry;
		bool FirstLevel = false;
		bool SecondLevel = false;
		bool LookForUserList;
		int BeginFirstIdx = 0, BeginSecondIdx = 0;

		char[] TmpWord = new char [ST_MAX_WORD_LEN+1];
		string AscWord;
		ushort[] Temp = new ushort [ST_MAX_WORD_LEN+1];
		ushort[] Str;
		ushort[] DictWord = new ushort [100];
		ushort Sym;


		if (!StInitialized)
			return -1;

		TotalSugWords = 0;
		LookForUserList = ((flags & ST_GET_ALTERNATES) == 0) ? false : true;

		// Return a failure if the word is of 0 length
		if (CheckWordLen == 0)
			return(STD_NOT_FOUND);

		// Return a failure if the word is too long
		if (CheckWordLen > ST_MAX_WORD_LEN)
			return(STD_NOT_FOUND);
		
		// Look in the two lists of extra words specifically added to the Spell Checker
		if (CheckOtherList(CheckWord, CheckWordLen))
			return(STD_FOUND);

		// Skip small words
		if (CheckWordLen <= 2)
			return(STD_NOT_FOUND);

		// Translate the word into something more usable to search for
		for (i = 2; i < CheckWordLen; i++)
			Temp[i-2] = LwrToDictCode(CheckWord[i]);
		// The letters from the third one onward are held as codes, ending with 0, because the
		// first two letters choose the index block.
		Temp[i-2] = 0;
		
		// This is the score a candidate must reach, and also the shortest length it may have. For
		// example, an 8-letter word gives 8*6/10 = 4.
		MinMatchCount = CheckWordLen*6/10;
		BestMatchCount = BestMatchIdx = -1;

		// Check to see if the first character is a vowel and if so,
		// save its location to use in making a minimum best alternate guess
		j = LwrToDictCode(CheckWord[0])-1;
		for (i = 0; i < StTotalVowels; i++)
		{
			if (StVowelIdx1[i] == j)
				break;
		}
		FirstVowelIdx = i;
		if (i < StTotalVowels)
		{
			BeginFirstIdx = i;
			FirstLevel = true;
		}

		// Check to see if the second character is a vowel and if so,
		// save its location to use in making a minimum best alternate guess
		k = LwrToDictCode(CheckWord[1]);
		for (i = 0; i < StTotalVowels; i++)
		{
			if (StVowelIdx2[i] == k)
				break;
		}
		SecondVowelIdx = i;
		if (i < StTotalVowels)
		{
			BeginSecondIdx = i;
			SecondLevel = true;
		}

		// A first or second letter with no dictionary code gives j = -1 or k = 0 or less, and no
		// block can be looked up for it.
		if ((j < 0) || (j >= StSize))
			return(STD_NOT_FOUND);

		if ((k < 0) || (k >= StSize))
			return(STD_NOT_FOUND);

		// Search the dictionary word array for the word
		
		while (true)
		{
			CurLevel = prev_i = 0;

			// An index size of 0 means no words start with this letter pair.
			TmpIdx = IndexSize[j,k];

			if (TmpIdx != 0)
			{
				// Blocks are read from the data file once, on first use, and kept in memory after
				// that.
				if (IndexLoc[j,k] == ST_DISK)
				{
					// Read part of the word dictionary into an array if it isn't
					// already in memory
					try
					{
						BinaryReader f = new BinaryReader(File.OpenRead(DataDict));

						f.BaseStream.Seek(IndexPtr[j,k],SeekOrigin.Begin);
						{
							if (IsWideDict)
							{
								int m = TmpIdx/2;
								DictData[j,k] = new ushort [m+1];
								for (i = 0; i < m; i++)
									DictData[j,k][i]	= f.ReadUInt16();
							}
							else
							{
								DictData[j,k] = new ushort [TmpIdx+1];
								for (i = 0; i < TmpIdx; i++)
									DictData[j,k][i]	= f.ReadByte();
							}
						}
						f.Close();
					}
					catch
					{
						MessageBox.Show("Error reading the main dictionary", "SpellDict");
						return STD_ERROR;
					}
					IndexLoc[j,k] = ST_MEM;
				}

				// Search for the word in the array
				Str = DictData[j,k];

				// For a quick check, search only the half of the block that can hold the word
				TmpPtr   = 0;
				TmpSize = TmpIdx;

				if (!LookForUserList)
				{
					// The block is split at IndexHalfSize by the third letter's code, so a quick
					// check reads only the half that can hold the word.
					if (LwrToDictCode(CheckWord[2]) >= StSize/2)
						TmpPtr = IndexHalfSize[j,k];
					else
						TmpSize = IndexHalfSize[j,k];
				}
				// IndexSize and IndexHalfSize count bytes, so for 16-bit dictionaries they are
				// halved into element counts.
				if (IsWideDict)
				{
					TmpSize /= 2;
					TmpPtr /= 2;
				}


				if (0 != TmpSize)	// Search is not necessary if TmpSize==0
				{
					i = 0;
					IsFirstSearch = true;
					IsLastEntry = false;

					ySearchTop:

					while (true)
					{
						if (TmpPtr >= TmpSize)
							break;
		
						// Collect the symbols of the next word
						while (true)
						{
							TmpPtr++;

							if (TmpPtr >= TmpSize)
								goto AlternateSearch;

							Sym = Str[TmpPtr];
							// Codes above the level range are either the new-stream marker, the
							// end-of-word marker, or a final symbol that also ends the word.
							if (Sym > (StMaxLevels+1)*StSize)
							{
								if (Sym == ST_NEW_STREAM)
								{
									i = prev_i = 0;
									IsFirstSearch = true;
									continue;
								}
								if (Sym != ST_END_OF_WORD)
								{
									DictWord[i] = Sym;
									i++;
								}
								IsLastEntry = true;
								break;
							}

							if (Sym <= StSize)
							{
								if (IsLastEntry)
									i = prev_i = 0;
							}
							else
							{
								// A code above StSize carries a level in its high part. The level
								// says how many leading symbols it shares with an earlier word.
								// For example, with StSize 27 the code 30 is level 1 and letter
								// code 3.
								CurLevel = (Sym-1)/StSize;

								// Going back to an equal or lower level rewinds the word to the
								// saved prefix length. Going deeper records where this level
								// starts.
								if (CurLevel <= prev_i)
								{
									i = FoundLevelIdx[CurLevel];
								}
								else
								{
									FoundLevelIdx[CurLevel] = i;
								}

								prev_i = CurLevel;

								IsFirstSearch = false;
							}

							// The first word of a stream must agree with the third letter onward,
							// or the whole stream is skipped up to the next new-stream marker.
							if (IsFirstSearch && (Sym != Temp[i]) && !LookForUserList)
							{
								TmpPtr = FarByteIndex(Str,TmpPtr,ST_NEW_STREAM,TmpSize);
								// The pointer is stepped back so that the pre-increment in the
								// inner loop lands on the marker itself.
								TmpPtr--;
								i = 0;
								goto ySearchTop;
							}

							DictWord[i] = Sym;
							i++;
							IsLastEntry = false;
						} // while (true)

						WordLen = i;

						if (0 == WordLen)
							continue;

						// Only words of the same length can match in a quick check
						if (!LookForUserList)
						{
							if (CheckWordLen != (WordLen+2))
								continue;
						}

						TmpWord[0] = (char)DictToLwr[j+1];
						TmpWord[1] = (char)DictToLwr[k];
						TmpWord[2] = '\0';
						AscWord = new string(TmpWord,0,2);
						AscWord += TranslateWord(DictWord, WordLen);
						WordLen += 2;

						if ((CheckWordLen == WordLen) && (AscWord == CheckWord))
							return(STD_FOUND);

						if (!LookForUserList)
						{
							// Words in a block are in order of their third letter, so the quick
							// check stops once that letter has passed the one being checked.
							if ((LwrToDictCode(AscWord[2])) > Temp[0])
								break;
						}
						else
							UpdateAltWordList(CheckWord,AscWord,SugWordMatch,FoundLevelIdx,ref BestMatchCount,ref BestMatchIdx,MinMatchCount,FirstLevel,SecondLevel);
					}
				} 
			} 

			AlternateSearch:

			// Return if this is just a quick check.
			if (!LookForUserList)
				return(STD_NOT_FOUND);

			// In suggestion mode, every vowel in the second position is tried first, then the next
			// vowel in the first position, each time with the second-position cycle restarted.
			// This stops once each cycle is back at the word's own vowel.
			if (SecondLevel)
			{
				BeginSecondIdx++;
				if (BeginSecondIdx >= StTotalVowels)
					BeginSecondIdx = 0;
				if (BeginSecondIdx == SecondVowelIdx)
				{
					k = StVowelIdx2[BeginSecondIdx];
					SecondLevel = false;
				}
				else
				{
					k = StVowelIdx2[BeginSecondIdx];
					continue;
				}
			}

			if (FirstLevel)
			{
				BeginFirstIdx++;
				if (BeginFirstIdx >= StTotalVowels)
					BeginFirstIdx = 0;
				if (BeginFirstIdx == FirstVowelIdx)
				{
					j = StVowelIdx1[BeginFirstIdx];
					FirstLevel = false;
					break;
				}
				else
				{
					j = StVowelIdx1[BeginFirstIdx];
					if (SecondVowelIdx < StTotalVowels)
					{
						SecondLevel = true;
						BeginSecondIdx = SecondVowelIdx;
						k = StVowelIdx2[BeginSecondIdx];
					}
					continue;
				}
			}
			break;
		} // while
		
		if (LookForUserList)
		{
			SuggestFromUserDict(CheckWord,SugWordMatch,FoundLevelIdx,ref BestMatchCount,ref BestMatchIdx,MinMatchCount,FirstLevel,SecondLevel);
		}

		// Swap suggestions, so that the best suggestion is readily available.
		if (LookForUserList && (TotalSugWords > 0) && (BestMatchIdx > 0))
		{
			string TmpStr;
			TmpStr = SugWord[0];
			SugWord[0] = SugWord[BestMatchIdx];
			SugWord[BestMatchIdx] = TmpStr;
		}
		return(0);
	}


	/*
	DESCRIPTION: This routine steps through the User Dictionary looking for
	   spelling suggestions.

	USED BY: SpellDict
	*/
	private bool SuggestFromUserDict(string CheckWord, int[] SugWordMatch, int[] LevelIdx, 
				ref int BestMatchCount, ref int BestMatchIdx, int MinMatch, 
				bool FirstIsVowel, bool SecondIsVowel)
	{
		int delim; 
		int UserLen;
		int Len;
		int WordLen;
		int CheckWordLen = CheckWord.Length;
		char First;
		char Second;
		string AscUserWord;

		// Initialization
		UserLen = 0;
		Len = UserList.Length;

		// Return if the word is of length 2 because
		// the CaseFix List has already been gone through.
		if (CheckWordLen <= 2)
			return(true);

		First = CheckWord[0];
		Second = CheckWord[1];

		// Step through the user list
		while ((UserLen < Len) && (0 < (delim = UserList.IndexOf(',',UserLen))))
		{
			AscUserWord = UserList.Substring(UserLen, delim-UserLen);
			// Make a lower case version of each word in the list for comparison
			// to the word to check.
			AscUserWord = StStrLwr(AscUserWord);
			WordLen = AscUserWord.Length;
			
			if (WordLen != 0)
			{
				// A vowel in the first or second letter lets any letter match there, the same as
				// in the vowel cycling of the main search.
				if (FirstIsVowel || (First == AscUserWord[0]))
				{
					if (SecondIsVowel || (WordLen<2) || (Second == AscUserWord[1])) 
					{
						// Update the list of similest words
						UpdateAltWordList(CheckWord,AscUserWord,SugWordMatch,LevelIdx,ref BestMatchCount, 
							ref BestMatchIdx,MinMatch,FirstIsVowel,SecondIsVowel);
					}
				}
			}
			UserLen=delim+1;
		}
		return(true);
	}


	/*
	DESCRIPTION: This routine compares AscWord to CheckWord and computes the 
	   closeness. The most similest words are saved in the list SugWord.

	USED BY: SpellDict, SuggestFromUserDict
	*/
	private bool UpdateAltWordList(string CheckWord, string AscWord, int[] SugWordMatch, int[] LevelIdx, 
				ref int BestMatchCount, ref int BestMatchIdx, int MinMatch, 
				bool FirstIsVowel, bool SecondIsVowel)
	{
		int i, j, k, l;
		int CheckWordLen = CheckWord.Length;
		int tmplen = AscWord.Length;
		int maxlen;

		if (tmplen < CheckWordLen)
			maxlen = tmplen;
		else
			maxlen = CheckWordLen;

		// Compare.  Need more points if word is longer.
		if (maxlen >= MinMatch)
		{
			k = 0;
			// Scoring works like this: a matching character scores 2, a swapped pair scores 4, and
			// a single skipped character that realigns scores 1. For example, "teh" against "the"
			// scores 2 + 4 = 6.
			for (i = j = 0; (i < CheckWordLen) && (j < tmplen); i++, j++)
			{
				// Same char, 2 match pts
				if (CheckWord[i] == AscWord[j])
					k += 2;

				// Check next 2 chars for letter switch
				// Need 2 more matchs for transposed letters
				else if ((j+1 < tmplen) && (CheckWord[i] == AscWord[j+1]) 
						&& (i+1 < CheckWordLen) && (CheckWord[i+1] == AscWord[j]))
				{
					k += 4;
					i++;
					j++;
				}
				else
				{
					// Check next 2 chars to see if just one is missing or not
					if ((j+1 < tmplen) && (CheckWord[i] == AscWord[j+1]))
						j++;
					if ((i+1 < CheckWordLen) && (CheckWord[i+1] == AscWord[j]))
						i++;
					// If lucked out, and they are same, then one more match pt
					if (CheckWord[i] == AscWord[j])
						k++;
				}
			}

			// Punish for larger candidate words.
			if (tmplen > CheckWordLen)
			{
				k -= tmplen - CheckWordLen;
				if (k < 0)
					k = 0;
			}

			// Final qualification.
			if (k >= MinMatch)
			{
				if (TotalSugWords < ST_MAX_SUG_WORDS)
				{
					l = TotalSugWords;
					TotalSugWords++;
				}
				else
				{
					// When the list is full, the new word replaces the first entry that scored
					// lower, which is not necessarily the lowest one. If none scored lower, the
					// word is dropped.
					l = -1;
					// find a word with a smaller match count to replace

					for (j=0; j < TotalSugWords; j++)
					{
						if (SugWordMatch[j] < k)
						{
							l = j;	// this word is a better match, replace it
							break;
						}
					}
				}

				if (l >= 0)
				{
					SugWord[l] = AscWord;
					SugWordMatch[l] = k;
					// BestMatchIdx follows the highest score seen so far. A slot that is later
					// overwritten can still be pointed to.
					if (k > BestMatchCount)
					{
						BestMatchCount = k;
						BestMatchIdx = l;
					}
				}
			}
		}
			

		return(true);
	}


	public bool StResetUserDict(string NewName, ref string OldName)
	{
		OldName = StUserDict;
		if (NewName == null)
			NewName = "";

		// The current user list is always saved first, so changes are not lost when switching
		// lists.
		if ((NewName == "") || (NewName == StUserDict))
		{
			// Save the current user dictionary to disk.
			if (!UpdateUserDict(StUserDict))
				return false;
		}
		else
		{
			// Update and save off the old user dictionary to disk
			if (!UpdateUserDict(StUserDict))
				return false;

			// Load up the new user dictionary
			StUserDict = NewName;
			if (!ReadUserDict(StUserDict))
				return false;
		}

		return true;
	}


	public bool StDelUserWord(string CurWord)
	{
		string Word;
		int CurWordLen = CurWord.Length;
		int index;

		if (CurWordLen > ST_MAX_WORD_LEN)
			return false;

		// Convert the allowed upper case words to lower case
		Word = CurWord;
		Word = StStrLwr(Word);
		// Add a delimiter on the end
		Word += ",";
		// The comma is counted so that Remove also takes out the entry's delimiter.
		CurWordLen++;
		// Leave user dictionary entries alone in these cases
		if ((Word[0] == '\'') && ((StFlags & STFLAG_USE_APOSTROPHE) == 0))
			Word = SetStrChar(Word,1,StToUpper(Word[1]));
		else
			Word = SetStrChar(Word,0,StToUpper(Word[0]));

		if ((index = UserList.IndexOf(Word)) < 0)
			return false;
		UserList = UserList.Remove(index, CurWordLen);

		if (!UpdateUserDict(StUserDict))
			return false;
		return true;
	}


	public bool StClearHist()
	{
		AuxList = "";
		return true;
	}


	/// <summary>
	/// The whole user list is written as a single UTF-16 line, replacing the file.
	/// </summary>
	private bool UpdateUserDict(string UserDict)
	{
		StreamWriter s;

		try
		{
			s = new StreamWriter(UserDict, false, Encoding.Unicode);
		}
		catch
		{
			MessageBox.Show("Can not open the user dictionary dictionary file.");
			return false;
		}

		try
		{
			s.WriteLine(UserList);
		}
		catch
		{
			MessageBox.Show("Error writing the user dictionary file");
			return false;
		}
		s.Close();

		return true;
	}


	public int StSetFlags(bool set, int flag)
	{
		if (set)
			StFlags = StFlags | (int)flag;
		else
			ResetUintFlag(ref StFlags, (int)flag);
		return flag;
	}


	public bool StAddVowel(char chr)
	{
		// The vowel table is static and shared. Vowels added here apply only to dictionaries
		// loaded after the call, and there is no bound check against the 256 slots.
		AddVowel[AddVowelCount] = chr;
		++AddVowelCount;
		return true;
	}


	public string StGetReplacement()
	{
		return StReplace;
	}


	public int StGetAlternateWordCount()
	{
		return TotalSugWords;
	}


	/// <summary>
	/// A negative number returns the current replacement word instead of a suggestion.
	/// </summary>
	public string StGetAlternateWord(int AlternateNumber)
	{
		if (AlternateNumber < 0)
			return StReplace;

		if (AlternateNumber < TotalSugWords)
			return (SugWord[AlternateNumber]);

		return "";
	}


	/*
		DESCRIPTION: Adds a word to the end of the User Dictionary.

		RETURNS: Always true.

		USED BY: SpellWord
	*/
	public bool ToUserDict(string CurWord)
	{
		string Word = CurWord + ",";

		if ((Word[0] == '\'') && False(StFlags & STFLAG_USE_APOSTROPHE))
			Word = SetStrChar(Word,1,StToUpper(Word[1]));
		else
			Word = SetStrChar(Word,0,StToUpper(Word[0]));

		UserList += Word;
		return true;
	}


	/*
		DESCRIPTION: Adds a word/replacement word pair to the end of SpellHist.

		RETURNS: Always true.

		USED BY: SpellWord
	*/
	public bool ToSpellHist(string CurWord, char flag, string ReplaceWord)
	{
		string Word = CurWord + "[";

		if (flag == 'R')
			Word += ReplaceWord;
		Word += ",";

		if ((Word[0] == '\'') && False(StFlags & STFLAG_USE_APOSTROPHE))
			Word = SetStrChar(Word,1,StToUpper(Word[1]));
		else
			Word = SetStrChar(Word,0,StToUpper(Word[0]));

		AuxList += Word;
		return true;
	}

#endregion

#region PRIVATE FUNCTIONS

	/*
		DESCRIPTION: Finds the first apostrophe after the first character of
		   the word, cuts the word there and moves CurIndex to just after
		   the apostrophe.

		RETURNS: The number of characters up to but not including 
		   the apostrophe.

		USED BY: StParseLine
	*/
	private int ApplyApostropheSplitter(char[] CurWord, int WordLen, ref int CurIndex)
	{
		int i;

		for (i = 1; i < WordLen; i++)
		{
			if (CurWord[i] == '\'')
				break;
		}

		if (i < WordLen)
		{
			// CurIndex is moved back to just after the apostrophe. For example, "don't" with 5
			// characters read sets the length to 3 and moves CurIndex back by 1.
			CurIndex -= WordLen - i;
			CurIndex++;
			WordLen = i;
		}
		return WordLen;
	}


	// Stores the full dictionary path without its extension in MainDict.
	private bool LocateDict(string locate)
	{
		int i, len;

		if (!File.Exists(locate))
			return false;

		MainDict = locate;
		FileInfo fi = new FileInfo(MainDict);
		MainDict = fi.FullName;
		len = MainDict.Length;
		// The extension is removed only when the last '.' comes after the last backslash, so
		// dotted folder names are kept.
		for (i = len - 1; i >= 0; i--)
		{
			if ((MainDict[i] == '.') || (MainDict[i] == '\\'))
				break;
		}
		if ((i >= 0) && (MainDict[i] == '.'))
			MainDict = MainDict.Substring(0, i);
		return true;
	}


	// Reads the signature, revision and character width from the end of the index file.
	private bool ReadDictRev(string IndexFileName)
	{
		int HeaderLen;
		BinaryReader f;
		int SigLen = 16;
		byte[] Sig;
		string Signature;

		// The header sits at the end of the index file: a 16-byte signature, the revision, a wide
		// flag and 100 further bytes, 124 bytes in all.
		HeaderLen = SigLen + 4 + 4 + 100;
		RevId = 0;

		try
		{
			f = new BinaryReader(File.OpenRead(IndexFileName));
			f.BaseStream.Seek(-HeaderLen, SeekOrigin.End);
		}
		catch
		{
			MessageBox.Show("Error positioning at the index header", "ReadDictRev");
			return false;
		}

		try
		{
			Sig = f.ReadBytes(SigLen);
			RevId = f.ReadInt32();
			IsWideDict = f.ReadInt32() != 0;
		}
		catch
		{
			MessageBox.Show("Error reading the index header", "ReadDictRev");
			return false;
		}

		Signature = BytesToString(Sig, SigLen);
		if (Signature != "SpellTime")
		{
			MessageBox.Show("Invalid dictionary file", "ReadDictRev");
			return false;
		}
		// Only revisions 0 and 1 are accepted.
		if (RevId > 1)
		{
			MessageBox.Show("Invalid dictionary file version", "ReadDictRev");
			return false;
		}
		f.Close();
		return true;
	}


	private string BytesToString(byte[] src, int count)
	{
		int i;
		char[] chars = new char[count + 1];

		BytesToChars(src, chars, count);
		chars[count] = '\0';
		for (i = 0; i < count; i++)
		{
			if (chars[i] == 0)
				break;
		}
		return new string(chars, 0, i);
	}


	private bool BytesToChars(byte[] src, char[] dest, int count)
	{
		for (int i = 0; i < count; i++)
			dest[i] = (char)src[i];
		return true;
	}


	private int GetFileLength(string FileName)
	{
		FileStream fs;
		int len = -1;

		try
		{
			fs = File.OpenRead(FileName);
		}
		catch
		{
			MessageBox.Show("File Access Error.");
			return len;
		}
		len = (int)fs.Length;
		fs.Close();
		return len;
	}


	// Builds the tables that map between upper case, lower case and dictionary codes.
	private bool BuildCharMap()
	{
		int i;
		ushort upr, lwr;

		BaseUprChar = LastUprChar = UprChar[0];
		BaseLwrChar = LastLwrChar = LwrChar[0];
		// StSize has already been incremented here, so i < StSize-1 covers exactly the characters
		// that were read.
		for (i = 1; i < StSize - 1; i++)
		{
			if (UprChar[i] < BaseUprChar)
				BaseUprChar = UprChar[i];
			if (LwrChar[i] < BaseLwrChar)
				BaseLwrChar = LwrChar[i];
			if (UprChar[i] > LastUprChar)
				LastUprChar = UprChar[i];
			if (LwrChar[i] > LastLwrChar)
				LastLwrChar = LwrChar[i];
		}
		Console.WriteLine("bu: " + BaseUprChar + " bl: " + BaseLwrChar);

		UprToLwr = new ushort[LastUprChar - BaseUprChar + 1];
		LwrToUpr = new ushort[LastLwrChar - BaseLwrChar + 1];
		LwrToDict = new ushort[LastLwrChar - BaseLwrChar + 1];
		DictToLwr = new ushort[StSize + 1];

		for (i = 0; i < StSize - 1; i++)
		{
			upr = UprChar[i];
			lwr = LwrChar[i];
			UprToLwr[upr - BaseUprChar] = lwr;
			LwrToUpr[lwr - BaseLwrChar] = upr;
			// Dictionary codes are i+1, which keeps 0 free for "no code". The byte cast limits
			// codes to 255.
			LwrToDict[lwr - BaseLwrChar] = (byte)(i + 1);
			DictToLwr[i + 1] = lwr;
		}
		return true;
	}


	private bool ReadUserDict(string UserDict)
	{
		StreamReader s;

		// A missing user dictionary is not an error. It just means an empty list.
		UserList = "";
		if (!File.Exists(UserDict))
			return true;

		try
		{
			s = File.OpenText(UserDict);
		}
		catch
		{
			MessageBox.Show("Can not open the user dictionary dictionary file.");
			return false;
		}

		try
		{
			// The whole user list is read from the file's first line. An empty file gives an empty
			// list.
			UserList = s.ReadLine();
		}
		catch
		{
			MessageBox.Show("Error reading the user dictionary file");
			return false;
		}
		s.Close();

		if (UserList == null)
			UserList = "";
		return true;
	}


	private int FarByteIndex(ushort[] str, int BegIdx, ushort chr, int SearchLen)
	{
		int i;

		for (i = BegIdx; i < SearchLen; i++)
		{
			if (str[i] == chr)
				break;
		}
		return i;
	}


	// Converts a word in dictionary codes into lower case text.
	private string TranslateWord(ushort[] CurWord, int CurWordLen)
	{
		int i, j, level;
		ushort sym;
		char[] word = new char[ST_MAX_WORD_LEN + 1];

		j = 0;
		for (i = 0; i < CurWordLen; i++)
		{
			sym = CurWord[i];
			// Plain codes map directly. Level codes take away level*StSize to get back the letter
			// code.
			if (sym <= StSize)
			{
				word[j] = (char)DictToLwr[sym];
			}
			else
			{
				level = (sym - 1) / StSize;
				word[j] = (char)DictToLwr[sym - level * StSize];
			}
			// j stops at ST_MAX_WORD_LEN so the buffer cannot overflow. Extra symbols overwrite
			// the last slot.
			if (j < ST_MAX_WORD_LEN)
				j++;
		}
		word[j] = '\0';
		return new string(word, 0, j);
	}


	// Gives CurWord the capitalization and possessive ending of MaskWord.
	private string SpellConvert(string CurWord, string MaskWord)
	{
		char MaskChar = ' ';
		int i;
		int CurLen = CurWord.Length;
		int MaskLen = MaskWord.Length;
		bool AllUpper = true;

		// The mask counts as all upper when it has no lower-case letter, ignoring apostrophes
		// unless they belong to words.
		for (i = 0; i < MaskLen; i++)
		{
			MaskChar = MaskWord[i];
			if ((MaskChar != '\'') || True(StFlags & STFLAG_USE_APOSTROPHE))
			{
				if (StIsLower(MaskChar))
				{
					AllUpper = false;
					break;
				}
			}
		}

		for (i = 0; i < CurLen; i++)
		{
			if ((CurWord[i] == '\'') && False(StFlags & STFLAG_USE_APOSTROPHE))
				continue;

			if (i < MaskLen)
			{
				MaskChar = MaskWord[i];
				if ((MaskChar != '\'') || True(StFlags & STFLAG_USE_APOSTROPHE))
				{
					if (StIsUpper(MaskChar) && (StToLower(MaskChar) != 0) && (StToLower(MaskChar) != MaskChar))
						CurWord = SetStrChar(CurWord, i, StToUpper(CurWord[i]));
					continue;
				}
			}
			// Positions past the end of the mask are upper-cased only when the mask is all upper.
			if (AllUpper)
				CurWord = SetStrChar(CurWord, i, StToUpper(CurWord[i]));
		}

		if (False(StFlags & STFLAG_USE_APOSTROPHE))
		{
			// The possessive that SpellWord stripped is put back, upper-case when the mask is all
			// upper.
			if ((MaskLen >= 2) && ((MaskWord[MaskLen-1] == 's') || (MaskWord[MaskLen-1] == 'S')) && (MaskWord[MaskLen-2] == '\''))
			{
				CurWord += "'";
				if (AllUpper)
					CurWord += "S";
				else
					CurWord += "s";
			}
			else if ((MaskLen > 1) && (MaskWord[MaskLen-1] == '\''))
			{
				CurWord += "'";
			}
		}
		return CurWord;
	}


	/*
		DESCRIPTION: Checks the Small Words and User dictionary lists.

		RETURNS: True if found, false if not.

		USED BY: SpellDict
	*/
	private bool CheckOtherList(string CurWord, int WordLen)
	{
		string Word;

		if (WordLen <= 2)
		{
			// Small words are stored between commas, so the surrounding commas stop a partial
			// match.
			Word = "," + CurWord + ",";
			if (SmallWordList.IndexOf(Word) >= 0)
				return true;
		}

		Word = CurWord + ",";
		if ((Word[0] == '\'') && ((StFlags & STFLAG_USE_APOSTROPHE) == 0))
			Word = SetStrChar(Word,1,StToUpper(Word[1]));
		else
			Word = SetStrChar(Word,0,StToUpper(Word[0]));

		if (UserList.IndexOf(Word) >= 0)
			return true;
		return false;
	}


	/*
		DESCRIPTION: Returns true if the current word is on the Spellhist
		   list, and sets StReplace to its replacement word.

		RETURNS: True or False.

		USED BY: SpellWord
	*/
	private bool CheckSpellHist(string CurWord, int WordLen)
	{
		// History entries have the form word[replacement, and an empty replacement means ignore.
		// Their first letter is upper-cased the same way as in ToSpellHist, so lookups match.
		string Word = CurWord + "[";
		int i, index;

		// One is added for the '[' so that the replacement is read starting just after it.
		WordLen++;
		if ((Word[0] == '\'') && False(StFlags & STFLAG_USE_APOSTROPHE))
			Word = SetStrChar(Word,1,StToUpper(Word[1]));
		else
			Word = SetStrChar(Word,0,StToUpper(Word[0]));

		if ((index = AuxList.IndexOf(Word)) < 0)
			return false;

		i = 0;
		// This relies on every history entry ending with a comma.
		while (AuxList[index + WordLen + i] != ',')
			i++;
		StReplace = AuxList.Substring(index + WordLen, i);
		if (i != 0)
			StResult |= ST_REPLACE;
		return true;
	}


	private string SetStrChar(string str, int idx, ushort NewChar)
	{
		if (idx >= str.Length)
			return str;

		StringBuilder sb = new StringBuilder(str);
		sb[idx] = (char)NewChar;
		return sb.ToString();
	}


	private string StStrLwr(string str)
	{
		StringBuilder sb = new StringBuilder(str);
		int len = str.Length;

		for (int i = 0; i < len; i++)
		{
			int chr = str[i];
			// Characters without an upper-to-lower mapping are left unchanged.
			if ((chr >= BaseUprChar) && (chr <= LastUprChar) && (UprToLwr[chr - BaseUprChar] != 0))
				sb[i] = (char)UprToLwr[chr - BaseUprChar];
		}
		return sb.ToString();
	}


	private ushort StToUpper(ushort InChar)
	{
		if ((InChar < BaseLwrChar) || (InChar > LastLwrChar))
			return InChar;
		if (LwrToUpr[InChar - BaseLwrChar] != 0)
			return LwrToUpr[InChar - BaseLwrChar];
		return InChar;
	}


	private ushort StToLower(ushort InChar)
	{
		if ((InChar < BaseUprChar) || (InChar > LastUprChar))
			return InChar;
		if (UprToLwr[InChar - BaseUprChar] != 0)
			return UprToLwr[InChar - BaseUprChar];
		return InChar;
	}


	private bool StIsUpper(ushort InChar)
	{
		return (InChar >= BaseUprChar) && (InChar <= LastUprChar) && (UprToLwr[InChar - BaseUprChar] != 0);
	}


	private bool StIsLower(ushort InChar)
	{
		return (InChar >= BaseLwrChar) && (InChar <= LastLwrChar) && (LwrToUpr[InChar - BaseLwrChar] != 0);
	}


	// Returns the dictionary code of a lower case character, or 0 if it has none.
	private ushort LwrToDictCode(int InChar)
	{
		int idx = InChar - BaseLwrChar;
		// A character outside the table gives code 0, which matches no index block.
		if ((LwrToDict == null) || (idx < 0) || (idx >= LwrToDict.Length))
			return 0;
		return LwrToDict[idx];
	}


	/*
		DESCRIPTION: Replaces CurWord with NewWord in the line and moves the
			line length and the parse position by the difference in length.

		RETURNS: The new line.

		USED BY: SpellString
	*/
	private string ReplaceWord(string line, string CurWord, int WordIndex, ref int LineIndex, ref int LineLen, string NewWord)
	{
		int OldLen = CurWord.Length;
		int NewLen = NewWord.Length;
		string NewLine = line.Substring(0, WordIndex) + NewWord + line.Substring(WordIndex + OldLen);

		if (OldLen != NewLen)
		{
			LineLen += NewLen - OldLen;
			LineIndex += NewLen - OldLen;
		}
		return NewLine;
	}


	// Checks the license key, either the one provided or the one read from key.txt.
	// Once a valid key has been seen the check is not repeated.
	internal static bool CheckEval(bool KeyProvided, string key)
	{
		// eval is static, so once a valid key is seen, every instance skips the check.
		if (!eval)
			return true;

		if (!KeyProvided)
		{
			const string KeyFile = @"c:\stn\key.txt";
			if (File.Exists(KeyFile))
			{
				StreamReader FileInStream = null;
				FileInStream = new StreamReader(KeyFile);
				if (null != FileInStream)
				{
					// read in the contents of the file. should be the license key
					key = FileInStream.ReadToEnd();
					FileInStream.Close();

					// only read the number of chars necessary to 
					// represent the key.
					if (key.Length > LicenseKey.Length)
						key = key.Substring(0, LicenseKey.Length);

					// need to store something different to see if this is really a valid key file.
					key = new string('2', 1) + key.Substring(1);
				}
			}
		}

		// if length is not the correct length of the key then something is wrong.
		if (key.Length != LicenseKey.Length)
			return false;

		// Only these three parts of the key are compared. The characters at positions 4 and 10 are
		// not checked.
		if (key.Substring(0, 4) != LicenseKey.Substring(0, 4))
			return false;
		if (key.Substring(5, 5) != LicenseKey.Substring(5, 5))
			return false;
		if (key.Substring(11, 5) != LicenseKey.Substring(11, 5))
			return false;

		// valid, turn off evaluation mode
		eval = false;
		return true;
	}

	// Sets the license key. Returns true if the key is valid.
	public static bool StSetLicenseKey(string key)
	{
		// currently not using the return value
		CheckEval(true, key);

		if (eval)
			MessageBox.Show("Invalid Product License Key!");
		return !eval;
	}


	// Counts calls while no license key is set and shows the evaluation
	// notice when the limit for the session type is reached.
	internal bool DrawEval(bool ShortSession)
	{
		// EvalCount is shared by all instances. The notice shows after 20 calls for interactive
		// checks or 1000 for other calls, and then the count restarts.
		if (!eval)
			return true;

		EvalCount++;

		if (ShortSession && EvalCount < 20)
				return true;
		if (!ShortSession && EvalCount < 1000)
				return true;

		EvalCount = 0;
		string txt = "";
		txt += "License key not set! This product is now running in the demo mode.\n\n";
		txt += "Please visit our web site: www.spellvendor.example to purchase the product.\n";
		txt += "\n";
		txt += "If you have already purchased a license for this product, please set the license \n";
		txt += "using the StSetLicenseKey method.  Your license key is available in a \n";
		txt += "distribution file called key.txt.";
		txt += "\n";
		txt += "\n";
		txt += "\n";
		txt += "Thank you.";
		MessageBox.Show(txt, "Evaluation Session Expired!", MessageBoxButtons.OK);
		return false;
	}


	private bool True(int val)
	{
		return val != 0;
	}

	private bool False(int val)
	{
		return val == 0;
	}

#endregion

#region DEBUG OUTPUT

	public bool OurPrintf(params object[] msg)
	{
		string s = "";
		foreach (object obj in msg)
		{
			if( s.Length > 0 )
				s += " ";
			if( obj != null )
				s += obj.ToString();
			else
				s += "null object";
		}

		return OurPrintf(s, false);
	}

	public bool LogPrintf(params object[] msg)
	{
		string s = "";
		foreach (object	obj	in msg)
		{
			if( s.Length > 0 )
				s += " ";
			if( obj != null )
				s += obj.ToString();
			else
				s += "null object";
		}

		return OurPrintf(s, true);
	}

	public static bool StcPrintf(params object[] msg)
	{
		string s = "";
		foreach (object	obj	in msg)
		{
			if( s.Length > 0 )
				s += " ";
			if( obj != null )
				s += obj.ToString();
			else
				s += "null object";
		}

		return OurPrintf(s, false);
	}


	private static bool OurPrintf(object msg, bool LogIt)
	{
		string	szWinBuf;
		IntPtr	hEditWnd;
		const string LogFile = @"c:\temp\ter.log";

		szWinBuf = msg.ToString();

		if (LogIt)
		{
			StreamWriter	st = null;
			try
			{
				st = new StreamWriter(LogFile, true, Encoding.ASCII);
			}
			catch (Exception)
			{
				return false;
			}
			DateTime t = DateTime.Now;
			string	sLogMsg = t.ToString();
			st.Write(sLogMsg);
			st.Write(" --> ");
			st.WriteLine(szWinBuf);
			st.Close();
			return true;
		}

		// Output goes to a DBWin window when one is open, and to a message box otherwise.
		if( IntPtr.Zero != (hEditWnd = Win32.FindWindow("DBWin", null)))
		{
			if( IntPtr.Zero != (hEditWnd = Win32.GetWindow(hEditWnd, Win32.GW_CHILD)))
			{
				bool fNoSpecialChars = false;
				int i;
				int MaxLen = szWinBuf.Length;
				for( i = 0; i < MaxLen; i++ )
				{
					if( szWinBuf[i] < ' ' )
						break;
				}

				if( i < 32 )
					fNoSpecialChars = true;

				if( !fNoSpecialChars )
					szWinBuf += "\r\n";

				// replace selection with new chars
				Win32.SendMessage(hEditWnd, Win32.EM_SETSEL, (IntPtr)32767, (IntPtr)32767);
				Win32.SendMessage(hEditWnd, Win32.EM_REPLACESEL, (IntPtr)0, szWinBuf);
				// set the caret to end of text (in case the user clicked in
				//   the middle of the text prior to this output)
				Win32.SendMessage(hEditWnd, Win32.EM_SCROLLCARET, (IntPtr)0, (IntPtr)0);

				if( fNoSpecialChars )
				{
					szWinBuf = "\r\n";
					Win32.SendMessage( hEditWnd, Win32.EM_SETSEL,		(IntPtr)32767, (IntPtr)32767 );
					Win32.SendMessage( hEditWnd, Win32.EM_REPLACESEL,	(IntPtr)0, szWinBuf );
					Win32.SendMessage( hEditWnd, Win32.EM_SCROLLCARET,	(IntPtr)0, (IntPtr)0 );
				}
			}
		}
		else
		{
			MessageBox.Show(szWinBuf, "", MessageBoxButtons.OK);
		}
		return true;
	}

#endregion

	private int ResetUintFlag(ref int flags, int flag)
	{
		return flags = flags & ~flag;
	}

	internal class Win32
	{
		internal const int GW_CHILD	= 5;
		internal const int EM_SETSEL = 177;
		internal const int EM_SCROLLCARET = 183;
		internal const int EM_REPLACESEL = 194;

		[DllImport("user32.dll", CharSet=CharSet.Unicode)]
		internal static extern IntPtr GetWindow(
			IntPtr hWnd, int cmd);

		[DllImport("user32.dll", CharSet=CharSet.Unicode)]
		internal static extern bool SendMessage(
			IntPtr hWnd, [MarshalAs(UnmanagedType.U4)] int Msg,
			IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", CharSet=CharSet.Unicode)]
		internal static extern bool SendMessage(
			IntPtr hWnd, [MarshalAs(UnmanagedType.U4)] int Msg,
			IntPtr wParam, string lParam);

		[DllImport("user32.dll", CharSet=CharSet.Unicode)]
		internal static extern IntPtr FindWindow(string ClsName, string WinName); 
	}

	internal static int AddVowelCount = 0;
	internal static ushort[] AddVowel = new ushort [256];
	
	internal static string LicenseKey = "2XXXX-XXXXX-XXXXX";

	internal static bool eval = true;
	internal static int	EvalCount = 0;
}

}
