/*
 * Builds a fixed set of lookup tables in the constructor and serves them to callers: 64 entry
 * names with 64 values matched by position, three code rows whose last four strings are entry
 * names, and per-entry spelling grids. ApplyFilter selects code-row strings by two bit masks into
 * matches, PickRandomEntry picks one of them at random and stores it as currentName and its
 * entryNames position as currentIndex, and GetCurrentValue and GetSpelling then read from that
 * position. GetInflectedForm and BuildForms derive a string for a name, column and row from a root
 * made by trimming the name's end. They consult a lazily built static table of 32 special names
 * and otherwise fall back to BuildInflection's suffix-chosen endings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
sealed partial class ResourceIndex
{
	/// <summary>
	/// entryNames[i] and entryValues[i] form one entry. The lookups by name scan entryNames
	/// linearly and reuse the found index in entryValues, spellings or altSpellings.
	/// </summary>
	private string[] entryNames;
	private string[] entryValues;

	/// <summary>
	/// Counts the valid leading slots in matches. ApplyFilter resets it, and it is the only bound
	/// PickRandomEntry uses, because matches can be longer than matchCount after a filter that
	/// finds nothing.
	/// </summary>
	private int matchCount;
    /// <summary>
    /// Starts null and grows one slot per hit through Array.Resize in ApplyFilter. After a filter
    /// with no hits it keeps its earlier length, with every slot cleared to null.
    /// </summary>
    private string[] matches;
    /// <summary>
    /// Holds the position of the last picked name in entryNames. It stays 0 until PickRandomEntry
    /// runs, and the CurrentName setter does not change it.
    /// </summary>
    private int currentIndex;

	/// <summary>
	/// []0 - Number Tense Code
	/// []1 - Name of the tense
	/// []2 to []5 - endings matched by ApplyFilter
	/// </summary>
	private string[][] codeTable = new string[3][];

	/// <summary>
	/// Indexed [entry][column][row], with one slot per entryNames position, eight column slots each
	/// and six strings per filled column. The constructor fills only column 0 of entries 0 to 8 and
	/// leaves every other slot null.
	/// </summary>
	private string[][][] spellings = new string[64][][];
	/// <summary>
	/// Has the same shape as spellings and is read at the same indices, so GetSpelling and
	/// GetAltSpelling return a pair taken from one cell.
	/// </summary>
	private string[][][] altSpellings = new string[64][][];
	
	/// <summary>
	/// Starts at the same decoded value that FindCodeLabel and PickRandomEntry return when they
	/// find nothing, and that FindEntryIndex will not search for.
	/// </summary>
	private string currentName = StringDecoder.Decode(-402818463);

	/// <summary>
	/// Static, so it is built on the first column-0 BuildForms call and shared by all instances. It
	/// maps 32 full names to the case numbers 0 to 31 of the switch in BuildForms.
	/// </summary>
	private static Dictionary<string, int> specialForms;

	public ResourceIndex()
	{
		// Slot 0 of each row must parse as an int for FindCodeLabel and ApplyFilter. The strings
		// in slots 2 to 5 of all three rows come from the same decode calls as twelve of the
		// entryNames, so FindEntryIndex can find any match that ApplyFilter returns.
		codeTable[0] = new string[] { StringDecoder.Decode(-402824521), StringDecoder.Decode(-402819559), StringDecoder.Decode(-402818436), StringDecoder.Decode(-402818167), StringDecoder.Decode(-402818171), StringDecoder.Decode(-402818159) };
		codeTable[1] = new string[] { StringDecoder.Decode(-402821507), StringDecoder.Decode(-402819330), StringDecoder.Decode(-402818142), StringDecoder.Decode(-402818116), StringDecoder.Decode(-402818097), StringDecoder.Decode(-402823979) };
        codeTable[2] = new string[] { StringDecoder.Decode(-402819420), StringDecoder.Decode(-402819361), StringDecoder.Decode(-402818084), StringDecoder.Decode(-402818065), StringDecoder.Decode(-402818053), StringDecoder.Decode(-402818057) };
		int entry;

		// Sixty-four names, four per line. Their order fixes each entry's index in entryValues,
		// spellings and altSpellings, so inserting or removing a name shifts the value and
		// spelling grid of every later entry.
		entryNames = new string[] {
			StringDecoder.Decode(-402818065), StringDecoder.Decode(-402818298), StringDecoder.Decode(-402818288), StringDecoder.Decode(-402818270),
			StringDecoder.Decode(-402818255), StringDecoder.Decode(-402818240), StringDecoder.Decode(-402818221), StringDecoder.Decode(-402818206),
			StringDecoder.Decode(-402818178), StringDecoder.Decode(-402818936), StringDecoder.Decode(-402818171), StringDecoder.Decode(-402818142),
			StringDecoder.Decode(-402818097), StringDecoder.Decode(-402818940), StringDecoder.Decode(-402818927), StringDecoder.Decode(-402818909),
			StringDecoder.Decode(-402818893), StringDecoder.Decode(-402818868), StringDecoder.Decode(-402818053), StringDecoder.Decode(-402818849),
			StringDecoder.Decode(-402818839), StringDecoder.Decode(-402818823), StringDecoder.Decode(-402819058), StringDecoder.Decode(-402818116),
			StringDecoder.Decode(-402819044), StringDecoder.Decode(-402823979), StringDecoder.Decode(-402819026), StringDecoder.Decode(-402823998),
			StringDecoder.Decode(-402818436), StringDecoder.Decode(-402819016), StringDecoder.Decode(-402818997), StringDecoder.Decode(-402818983),
			StringDecoder.Decode(-402818987), StringDecoder.Decode(-402818084), StringDecoder.Decode(-402818976), StringDecoder.Decode(-402818960),
			StringDecoder.Decode(-402818676), StringDecoder.Decode(-402818658), StringDecoder.Decode(-402818641), StringDecoder.Decode(-402818626),
			StringDecoder.Decode(-402818610), StringDecoder.Decode(-402818596), StringDecoder.Decode(-402818577), StringDecoder.Decode(-402818561),
			StringDecoder.Decode(-402818803), StringDecoder.Decode(-402818785), StringDecoder.Decode(-402818771), StringDecoder.Decode(-402818756),
			StringDecoder.Decode(-402818740), StringDecoder.Decode(-402818722), StringDecoder.Decode(-402818707), StringDecoder.Decode(-402818690),
			StringDecoder.Decode(-402817399), StringDecoder.Decode(-402817383), StringDecoder.Decode(-402818159), StringDecoder.Decode(-402817367),
			StringDecoder.Decode(-402817371), StringDecoder.Decode(-402818057), StringDecoder.Decode(-402817359), StringDecoder.Decode(-402817331),
			StringDecoder.Decode(-402817316), StringDecoder.Decode(-402817303), StringDecoder.Decode(-402818167), StringDecoder.Decode(-402817288) };
		// Sixty-four values, matched to entryNames by position rather than by key.
		entryValues = new string[] {
			StringDecoder.Decode(-402817528), StringDecoder.Decode(-402817529), StringDecoder.Decode(-402817518), StringDecoder.Decode(-402817489),
			StringDecoder.Decode(-402817477), StringDecoder.Decode(-402817482), StringDecoder.Decode(-402817459), StringDecoder.Decode(-402817443),
			StringDecoder.Decode(-402817431), StringDecoder.Decode(-402817414), StringDecoder.Decode(-402817141), StringDecoder.Decode(-402817151),
			StringDecoder.Decode(-402817124), StringDecoder.Decode(-402817112), StringDecoder.Decode(-402817116), StringDecoder.Decode(-402817097),
			StringDecoder.Decode(-402817087), StringDecoder.Decode(-402817057), StringDecoder.Decode(-402817047), StringDecoder.Decode(-402817028),
			StringDecoder.Decode(-402817271), StringDecoder.Decode(-402817256), StringDecoder.Decode(-402817124), StringDecoder.Decode(-402817260),
			StringDecoder.Decode(-402817248), StringDecoder.Decode(-402817232), StringDecoder.Decode(-402817207), StringDecoder.Decode(-402817211),
			StringDecoder.Decode(-402817200), StringDecoder.Decode(-402817172), StringDecoder.Decode(-402817179), StringDecoder.Decode(-402817163),
			StringDecoder.Decode(-402817918), StringDecoder.Decode(-402817895), StringDecoder.Decode(-402817879), StringDecoder.Decode(-402817862),
			StringDecoder.Decode(-402817865), StringDecoder.Decode(-402817853), StringDecoder.Decode(-402817828), StringDecoder.Decode(-402817822),
			StringDecoder.Decode(-402817799), StringDecoder.Decode(-402818038), StringDecoder.Decode(-402818044), StringDecoder.Decode(-402818030),
			StringDecoder.Decode(-402818002), StringDecoder.Decode(-402818011), StringDecoder.Decode(-402817993), StringDecoder.Decode(-402817978),
			StringDecoder.Decode(-402817955), StringDecoder.Decode(-402817937), StringDecoder.Decode(-402817921), StringDecoder.Decode(-402817653),
			StringDecoder.Decode(-402817658), StringDecoder.Decode(-402817645), StringDecoder.Decode(-402817232), StringDecoder.Decode(-402817618),
			StringDecoder.Decode(-402817606), StringDecoder.Decode(-402817211), StringDecoder.Decode(-402817615), StringDecoder.Decode(-402817588),
			StringDecoder.Decode(-402817576), StringDecoder.Decode(-402817577), StringDecoder.Decode(-402817566), StringDecoder.Decode(-402817543) };
		// Gives each of the 64 entries eight column slots in both grids. Slots not filled below
		// stay null, and GetSpelling and GetAltSpelling rely on their catch blocks when they read
		// one.
		for (entry = 0; entry < spellings.Length; entry++) {
			spellings[entry] = new string[8][];
			altSpellings[entry] = new string[8][];
		}
		// Entries 0 to 8 get a column-0 row of six strings. Every one of them except entry 5 is
		// six empty strings in both grids.
		spellings[0][0] = new string[] { "", "", "", "", "", "" };
		altSpellings[0][0] = new string[] { "", "", "", "", "", "" };

		spellings[1][0] = new string[] { "", "", "", "", "", "" };
		altSpellings  [1][0] = new string[] { "", "", "", "", "", "" };

		spellings[2][0] = new string[] { "", "", "", "", "", "" };
		altSpellings   [2][0] = new string[] { "", "", "", "", "", "" };

		spellings[3][0] = new string[] { "", "", "", "", "", "" };
		altSpellings   [3][0] = new string[] { "", "", "", "", "", "" };

		spellings[4][0] = new string[] { "", "", "", "", "", "" };
		altSpellings   [4][0] = new string[] { "", "", "", "", "", "" };

		// Entry 5 is the only entry whose two grids differ, and only in row 0. Rows 1 to 5 come
		// from the same decode calls in both grids.
		spellings[5][0] = new string[] { StringDecoder.Decode(-402817782), StringDecoder.Decode(-402821507), StringDecoder.Decode(-402821181), StringDecoder.Decode(-402817762), StringDecoder.Decode(-402817769), StringDecoder.Decode(-402817748) };
        altSpellings   [5][0] = new string[] { StringDecoder.Decode(-402817755), StringDecoder.Decode(-402821507), StringDecoder.Decode(-402821181), StringDecoder.Decode(-402817762), StringDecoder.Decode(-402817769), StringDecoder.Decode(-402817748) };

		spellings[6][0] = new string[] { "", "", "", "", "", "" };
		altSpellings   [6][0] = new string[] { "", "", "", "", "", "" };

		spellings[7][0] = new string[] { "", "", "", "", "", "" };
        altSpellings   [7][0] = new string[] { "", "", "", "", "", "" };

		spellings[8][0] = new string[] { "", "", "", "", "", "" };
        altSpellings   [8][0] = new string[] { "", "", "", "", "", "" };
	}

    /// <summary>
    /// Returns the name last stored by the setter or by PickRandomEntry.
    /// </summary>
    public string CurrentName()
    {
        return currentName;
    }

    /// <summary>
    /// Sets the name that GetCurrentSpelling uses. currentIndex is left as it was, so GetSpelling
    /// and GetCurrentValue keep pointing at the previously picked entry.
    /// </summary>
    public void CurrentName(string verb)
    {
        currentName = verb;
    }

	/// <summary>
	/// Returns the number of matches found by ApplyFilter.
	/// </summary>
	/// <returns></returns>
	public int GetMatchCount() {return matchCount;}
    
    /// <summary>
    /// Return an IEnumerable collection of all entries in the entryNames array.
    /// </summary>
    /// <returns></returns>
    public IEnumerable<string> EnumerateEntryNames()
    {
        // Yields the names lazily in array order, without passing them through StripSuffix.
        foreach (string item in entryNames)
            yield return item;
    }

	/// <summary>
	/// Get the values of all entries
	/// </summary>
	/// <returns></returns>
	public IEnumerable<string> EnumerateEntryValues()
	{
		// Yields the values in the same order as EnumerateEntryNames, so pairing the two sequences
		// position by position gives each name its value.
		foreach (string item in entryValues) yield return item;
	}

	/// <summary>
	/// Get the name for the given code
	/// </summary>
	/// <param name="code">Code to look up the name of</param>
	/// <returns></returns>
	public string FindCodeLabel(int code)
	{
		// Returned unchanged when no row's code equals the argument.
		string name = StringDecoder.Decode(-402818463);
		// The loop has no early exit, so with duplicate codes the label of the last matching row
		// wins.
		for (int i = 0; i < codeTable.Length; i++)
		{
			// int.Parse throws FormatException when a code slot is not an integer string.
			if (int.Parse(codeTable[i][0]) == code)
			{
				name = codeTable[i][1];
			}
		}
		return name;
	}

	/// <summary>
	/// Check if the verb exists in the entry collection by iterating through the array
	/// </summary>
	/// <param name="verb">Entry without its suffix marker</param>
	/// <returns></returns>
	public bool ContainsEntry(string verb)
	{
		bool exists = false;
		// Scans every entry without stopping at the first hit. Each name is compared after
		// StripSuffix, so a caller passes the bare name and both marked and unmarked entries match
		// it.
		for (int i = 0; i < entryNames.Length; i++) 
		{
			if (StripSuffix(entryNames[i]) == verb)
			{
				exists = true;
			}
		}
		return exists;
	}

	/// <summary>
	/// Remove the three-character suffix marker from the entry, if present
	/// </summary>
	/// <param name="verb"></param>
	/// <returns></returns>
	public static string StripSuffix(string verb)
	{
		string rtn;
		// Only a name ending with this marker is shortened, and the cut is a fixed three
		// characters. For example, a ten-character name ending with it becomes its first seven
		// characters. A null argument throws here.
		if (verb.EndsWith(StringDecoder.Decode(-402818453))) {
            rtn = verb.Substring(0, verb.Length - 3);
		}
		else
		{
			// A name without the marker is returned as the same string instance.
			rtn = verb;
		}
		return rtn;
	}

	/// <summary>
	/// Collect the matches for the given endings filter and tense codes
	/// </summary>
	/// <param name="endings">The bits of endings to use</param>
	/// <param name="tenseCodes">The bits of tense codes to use</param>
	public void ApplyFilter(int endings, int tenseCodes)
	{
		// Reset before scanning so that a count from an earlier filter does not carry over.
		matchCount = 0;

        // Sets the old slots to null without shrinking the array. The first Array.Resize below
        // then cuts it to one slot, so no stale match survives once there is a hit.
        if (matches != null) {Array.Clear(matches, 0, matches.Length);}

		// All three code rows are tested in order, so matches keep codeTable order: row 0's hits
		// first, then row 1's, then row 2's.
		for (int x = 0; x < codeTable.Length; x++) 
		{
			// The codes parsed from codeTable are treated as bit flags: a code of 2 takes part
			// when tenseCodes has bit 2 set, so tenseCodes = 3 admits codes 1 and 2 but not 4.
			if ((int.Parse(codeTable[x][0]) & tenseCodes) > 0) {
				// Starts at slot 2 so the code and label in slots 0 and 1 are never matched.
				for (int y = 2; y < codeTable[x].Length; y++)
				{
					// A code's endings are matched when any requested ending bit (1, 2, 4 or 8) has
					// a suffix that one of its endings ends with; e.g. endings = 5 checks the
					// suffixes for bits 1 and 4 only.
					if ((((endings & 1) > 0) && (codeTable[x][y].EndsWith(StringDecoder.Decode(-402817720)) || codeTable[x][y].EndsWith(StringDecoder.Decode(-402817727)))) || ((endings & 2) > 0 && (codeTable[x][y].EndsWith(StringDecoder.Decode(-402817700)) || codeTable[x][y].EndsWith(StringDecoder.Decode(-402817707)))) || (((endings & 4) > 0 && (codeTable[x][y].EndsWith(StringDecoder.Decode(-402817696)) || codeTable[x][y].EndsWith(StringDecoder.Decode(-402817671)))) || ((endings & 8) > 0 && codeTable[x][y].EndsWith(StringDecoder.Decode(-402818453)))))
					{
						// Growing by exactly one each time keeps matches.Length equal to
						// matchCount while hits accumulate. Each slot is added at most once, even
						// if it satisfies several ending bits.
						Array.Resize(ref matches, matchCount+1);
						// GetMatchCount still returns the old count here, so the new string lands
						// in the slot just added.
						matches[GetMatchCount()] = codeTable[x][y];
						matchCount++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Pick a random match and make it the current entry
	/// </summary>
	/// <returns></returns>
	public string PickRandomEntry()
	{
		// This value is returned when the last filter found nothing. In that case currentName and
		// currentIndex are left unchanged.
		string ret = StringDecoder.Decode(-402818463);

        if (GetMatchCount() > 0)
        {
            Random rand = new Random();
            // rand.Next(matchCount) returns a value from 0 to matchCount - 1. For example, with
            // three matches it returns 0, 1 or 2.
            ret = matches[rand.Next(matchCount)];
            currentName = ret;
            // Maps the picked string back to its entryNames position so that GetCurrentValue and
            // GetSpelling follow the new pick.
            currentIndex = FindEntryIndex(ret);
        }

		return ret;
	}

    /// <summary>
    /// Find verb in the entryNames array
    /// </summary>
    private int FindEntryIndex(string verb)
    {
        var exists = false;
        var res = 0;

        // Skips the scan when verb is the same value currentName starts with.
        if (verb != StringDecoder.Decode(-402818463))
        {
            // The loop has no early exit, so the last equal name wins, as in LookupValue.
            for (int i = 0; i < entryNames.Length; i++)
                if (entryNames[i] == verb) { res = i; exists = true; }
        }

        // 99999 is returned both for a name that matches no entry and for the skipped value.
        if (!exists) { res = 99999; }

        return res;
    }

    public string GetCurrentValue()
    {
        // Reads by currentIndex, so it follows the last PickRandomEntry and ignores the
        // CurrentName setter.
        return entryValues[currentIndex];
    }

    /// <summary>
    /// Map an entry to its value
    /// </summary>
    public string LookupValue(string verb)
	{
		// Returned when no name exactly equals verb. Unlike LookupValueByStem, this comparison
		// keeps any marker suffix on the names.
		string ret = StringDecoder.Decode(-402817676);
		for (int i = 0; i < entryNames.Length; i++) 
		{
			if (entryNames[i] == verb) 
			{
				ret = this.entryValues[i];
			}
		}
		return ret;
	}

    public string LookupValueByStem(string verb)
    {
        // Uses the same default as LookupValue. Names are compared after StripSuffix, so if both a
        // marked and an unmarked entry strip to verb, the value of the later one wins.
        string ret = StringDecoder.Decode(-402817676);
        for (int i = 0; i < entryNames.Length; i++)
        {
            if (StripSuffix(entryNames[i]) == verb)
            {
                ret = entryValues[i];
            }
        }
        return ret;
    }

	/// <summary>
	/// Find a spelling for the current entry based on the column and row number
	/// </summary>
	/// <param name="column">X-Axis</param>
	/// <param name="row">Y-Axis</param>
	/// <param name="altSpelling"></param>
	/// <returns></returns>
	public string GetSpelling(int column, int row, out string altSpelling)
	{
		string ret = "";
		try
        {
			// altSpelling is assigned first so that a throw on the next line still leaves it set
			// before the catch overwrites it.
			altSpelling = altSpellings[currentIndex][column][row];
			// Only column 0 of entries 0 to 8 is filled. Any other entry or column reaches a null
			// array and falls to the catch, and so does a row outside 0 to 5, leaving both results
			// empty.
			ret = spellings[currentIndex][column][row];
		}
		catch 
		{
            // The catch takes any exception, so callers see a missing cell the same way as an
            // empty one.
            altSpelling = "";
		}
		// ret is still "" when the read from spellings threw.
		return ret;
	}

    public string GetAltSpelling(string verb, int col, int row, out string altSpelling)
    {
        string res = "";
        // Both outputs start empty, so a name that matches no entry yields "" and "".
        altSpelling = "";

        // Both spellings are read from the named entry's own index i.
        for (int i = 0; i < entryNames.Length; i++)
            if (entryNames[i] == verb)
                try
                {
                    // If this read throws, res keeps its earlier value, which is "" unless an
                    // earlier equal name set it. If only the next read throws, res keeps the
                    // spelling just read and altSpelling becomes "".
                    res = spellings[i][col][row];
                    altSpelling = altSpellings[i][col][row];
                }
                catch { altSpelling = ""; }

        return res;
    }

    /// <summary>
    /// Get the form at the given column and row for the current entry
    /// </summary>
    /// <param name="column"></param>
    /// <param name="row"></param>
    /// <returns></returns>
    public string GetCurrentSpelling(int column, int row)
    {
        // Goes through currentName rather than currentIndex, so it also follows the CurrentName
        // setter.
        return this.GetInflectedForm(this.currentName, column, row);
    }

	/// <summary>
	/// Build the regular form of the verb from its root and the ending for the row
	/// </summary>
	/// <param name="verb">verb to create the form for</param>
	/// <param name="column">X-value</param>
	/// <param name="row">Y-value</param>
    /// <returns></returns>
	private string BuildInflection(string verb, int column, int row)
	{
		// Drops the last two characters. A verb shorter than two characters makes Substring throw
		// ArgumentOutOfRangeException.
		string root = verb.Substring(0, verb.Length - 2);
		string ret = "";

        // Every column other than 0 keeps these all-empty arrays, so the result for it is the bare
        // root.
        string[] firstConjugationEndings = new string[6] { "", "", "", "", "", "" };
        string[] secondConjugationEndings = new string[6] { "", "", "", "", "", "" };
        string[] thirdConjugationEndings = new string[6] { "", "", "", "", "", "" };

        if (column == 0)
        {
            // All three sets share row 0. The second and third sets also share rows 1, 2 and 5 and
            // differ only in rows 3 and 4.
            firstConjugationEndings =  new string[6] { StringDecoder.Decode(-402832765), StringDecoder.Decode(-402832741), StringDecoder.Decode(-402832752), StringDecoder.Decode(-402832728), StringDecoder.Decode(-402832729), StringDecoder.Decode(-402832707) };
            secondConjugationEndings = new string[6] { StringDecoder.Decode(-402832765), StringDecoder.Decode(-402832694), StringDecoder.Decode(-402832701), StringDecoder.Decode(-402832677), StringDecoder.Decode(-402832682), StringDecoder.Decode(-402832660) };
            thirdConjugationEndings =  new string[6] { StringDecoder.Decode(-402832765), StringDecoder.Decode(-402832694), StringDecoder.Decode(-402832701), StringDecoder.Decode(-402832667), StringDecoder.Decode(-402832656), StringDecoder.Decode(-402832660) };
        }
        // These three suffixes are the first of each pair that ApplyFilter tests for ending bits
        // 1, 2 and 4. The tests are not exclusive, so a later match replaces an earlier one, and
        // if none matches, ret stays "" and only the root is returned.
        if (verb.EndsWith(StringDecoder.Decode(-402817720)))
        {
            // row must be 0 to 5, or the array read throws IndexOutOfRangeException.
            ret = firstConjugationEndings[row];
        }
        if (verb.EndsWith(StringDecoder.Decode(-402817700)))
        {
            ret = secondConjugationEndings[row];
        }
        if (verb.EndsWith(StringDecoder.Decode(-402817696)))
        {
            ret = thirdConjugationEndings[row];
        }

        // For example, a six-character verb with a matching ending yields its first four
        // characters followed by the ending for the row.
        ret = root + ret;

		return ret;
	}

    /// <summary>
    /// Create the conjugation for the given verb
    /// </summary>
    /// <param name="verb">Verb to create the conjugation of</param>
    /// <param name="column">Column Value</param>
    /// <param name="row">Row value</param>
    /// <returns></returns>
    public string GetInflectedForm(string verb, int column, int row)
    {
        string ret = string.Empty;

        // A name carrying the StripSuffix marker loses its last three characters before
        // BuildForms, the same cut that StripSuffix makes.
        if (verb.EndsWith(StringDecoder.Decode(-402818453)))
        {
            string rootConjugation = verb.Substring(0, verb.Length - 3);
            ret = this.BuildForms(rootConjugation, column, row);
        }
        else
        {
            // A name without the marker that ends with this other suffix loses two characters
            // here. BuildForms then tests the shortened name for the same suffix before choosing
            // how much to trim for the root.
            if (verb.EndsWith(StringDecoder.Decode(-402824795)))
            {
                verb = verb.Substring(0, verb.Length - 2);
            }
            ret = this.BuildForms(verb, column, row);
        }

        return ret;
    }


	/// <summary>
	/// Create the conjugation for the given verb, using the special forms where the verb has them
	/// </summary>
	/// <param name="verb">Verb to create the conjugation of</param>
	/// <param name="column">Column Value</param>
	/// <param name="row">Row value</param>
	/// <returns></returns>
	public string BuildForms(string verb, int column, int row)
	{
		// Starts as six empty strings, so any column other than 0 returns "" for rows 0 to 5 and
		// throws for any other row.
		string[] forms = new string[6] { "", "", "", "", "", "" };
		string root;
		// A name ending with this suffix loses four characters to form the root, and any other
		// name loses two. For example, an eight-character name gives a four- or six-character
		// root.
		if (verb.EndsWith(StringDecoder.Decode(-402824795)))
		{
			root = verb.Substring(0, verb.Length - 4);
		}
		else
		{
			root = verb.Substring(0, verb.Length - 2);
		}

		if (column == 0)
		{
			string changedRoot;
			int formIndex;

			// Built once and shared across instances through the static field. Dictionary.Add
			// throws ArgumentException if two keys decode to the same string, so the keys must
			// stay distinct.
			if (specialForms == null)
			{
				Dictionary<string, int> table = new Dictionary<string, int>(32);
				table.Add(StringDecoder.Decode(-402832887), 0);
				table.Add(StringDecoder.Decode(-402832889), 1);
				table.Add(StringDecoder.Decode(-402817696), 2);
				table.Add(StringDecoder.Decode(-402832877), 3);
				table.Add(StringDecoder.Decode(-402832849), 4);
				table.Add(StringDecoder.Decode(-402832859), 5);
				table.Add(StringDecoder.Decode(-402832847), 6);
				table.Add(StringDecoder.Decode(-402832819), 7);
				table.Add(StringDecoder.Decode(-402832807), 8);
				table.Add(StringDecoder.Decode(-402832811), 9);
				table.Add(StringDecoder.Decode(-402832800), 10);
				table.Add(StringDecoder.Decode(-402832772), 11);
				table.Add(StringDecoder.Decode(-402832504), 12);
				table.Add(StringDecoder.Decode(-402832508), 13);
				table.Add(StringDecoder.Decode(-402832496), 14);
				table.Add(StringDecoder.Decode(-402832477), 15);
				table.Add(StringDecoder.Decode(-402832461), 16);
				table.Add(StringDecoder.Decode(-402832446), 17);
				table.Add(StringDecoder.Decode(-402832420), 18);
				table.Add(StringDecoder.Decode(-402832414), 19);
				table.Add(StringDecoder.Decode(-402832397), 20);
				table.Add(StringDecoder.Decode(-402832640), 21);
				table.Add(StringDecoder.Decode(-402832622), 22);
				table.Add(StringDecoder.Decode(-402832595), 23);
				table.Add(StringDecoder.Decode(-402832577), 24);
				table.Add(StringDecoder.Decode(-402832564), 25);
				table.Add(StringDecoder.Decode(-402832547), 26);
				table.Add(StringDecoder.Decode(-402832532), 27);
				table.Add(StringDecoder.Decode(-402832515), 28);
				table.Add(StringDecoder.Decode(-402833268), 29);
				table.Add(StringDecoder.Decode(-402833249), 30);
				table.Add(StringDecoder.Decode(-402833259), 31);
				specialForms = table;
			}

			// The lookup uses the whole name passed in, not root, and compares with the default
			// case-sensitive string comparer.
			if (specialForms.TryGetValue(verb, out formIndex))
			{
				switch (formIndex)
				{
					// Cases 0 to 4 return six fixed strings and never use root.
					case 0:
						forms = new string[] { StringDecoder.Decode(-402833247), StringDecoder.Decode(-402833217), StringDecoder.Decode(-402832694), StringDecoder.Decode(-402833206), StringDecoder.Decode(-402833210), StringDecoder.Decode(-402833187) };
						return forms[row];
					case 1:
						forms = new string[] { StringDecoder.Decode(-402833173), StringDecoder.Decode(-402833177), StringDecoder.Decode(-402833165), StringDecoder.Decode(-402833394), StringDecoder.Decode(-402833384), StringDecoder.Decode(-402833387) };
						return forms[row];
					case 2:
						forms = new string[] { StringDecoder.Decode(-402833375), StringDecoder.Decode(-402833345), StringDecoder.Decode(-402833355), StringDecoder.Decode(-402833342), StringDecoder.Decode(-402833314), StringDecoder.Decode(-402833323) };
						return forms[row];
					case 3:
						forms = new string[] { StringDecoder.Decode(-402833309), StringDecoder.Decode(-402833288), StringDecoder.Decode(-402833290), StringDecoder.Decode(-402833009), StringDecoder.Decode(-402832997), StringDecoder.Decode(-402833004) };
						return forms[row];
					case 4:
						forms = new string[] { StringDecoder.Decode(-402832990), StringDecoder.Decode(-402832968), StringDecoder.Decode(-402832970), StringDecoder.Decode(-402832945), StringDecoder.Decode(-402832933), StringDecoder.Decode(-402832938) };
						return forms[row];
					// Case 5 fixes row 0 and builds rows 1 to 5 from root. Its row 4 ending comes
					// from a different decode call than the one in cases 6 and 7.
					case 5:
						forms = new string[] { StringDecoder.Decode(-402832916), root + StringDecoder.Decode(-402832694), root + StringDecoder.Decode(-402832701), root + StringDecoder.Decode(-402832677), root + StringDecoder.Decode(-402832901), root + StringDecoder.Decode(-402832660) };
						return forms[row];
					// Cases 6 and 7 share one list. Rows 1 to 5 use the same decode calls as
					// BuildInflection's second ending set, and only row 0 differs from it.
					case 6:
					case 7:
						forms = new string[] { root + StringDecoder.Decode(-402817163), root + StringDecoder.Decode(-402832694), root + StringDecoder.Decode(-402832701), root + StringDecoder.Decode(-402832677), root + StringDecoder.Decode(-402832682), root + StringDecoder.Decode(-402832660) };
						return forms[row];
					// Same as cases 6 and 7, except that rows 3 and 4 use the endings of
					// BuildInflection's third set.
					case 8:
						forms = new string[] { root + StringDecoder.Decode(-402817163), root + StringDecoder.Decode(-402832694), root + StringDecoder.Decode(-402832701), root + StringDecoder.Decode(-402832667), root + StringDecoder.Decode(-402832656), root + StringDecoder.Decode(-402832660) };
						return forms[row];
					// Differs from cases 6 and 7 only in the row 0 ending.
					case 9:
					case 10:
						forms = new string[] { root + StringDecoder.Decode(-402832911), root + StringDecoder.Decode(-402832694), root + StringDecoder.Decode(-402832701), root + StringDecoder.Decode(-402832677), root + StringDecoder.Decode(-402832682), root + StringDecoder.Decode(-402832660) };
						return forms[row];
					case 11:
						// Inserts a string after the first character of the root and uses the
						// changed root for rows 1, 2 and 5 only. For example, root "abcd" with
						// inserted string s gives "a" + s + "bcd".
						changedRoot = root.Insert(1, StringDecoder.Decode(-402833137));
						forms = new string[] { root + StringDecoder.Decode(-402817163), changedRoot + StringDecoder.Decode(-402832694), changedRoot + StringDecoder.Decode(-402832701), root + StringDecoder.Decode(-402832677), root + StringDecoder.Decode(-402832682), changedRoot + StringDecoder.Decode(-402832660) };
						return forms[row];
					case 12:
						// Same as case 11, but rows 3 and 4 use the endings of case 8.
						changedRoot = root.Insert(1, StringDecoder.Decode(-402833137));
						forms = new string[] { root + StringDecoder.Decode(-402817163), changedRoot + StringDecoder.Decode(-402832694), changedRoot + StringDecoder.Decode(-402832701), root + StringDecoder.Decode(-402832667), root + StringDecoder.Decode(-402832656), changedRoot + StringDecoder.Decode(-402832660) };
						return forms[row];
					case 13:
						// Rows 0, 1, 2 and 5 are fixed strings, and only rows 3 and 4 are built
						// from root.
						forms = new string[] { StringDecoder.Decode(-402833145), StringDecoder.Decode(-402833134), StringDecoder.Decode(-402833106), root + StringDecoder.Decode(-402832667), root + StringDecoder.Decode(-402832656), StringDecoder.Decode(-402833115) };
						return forms[row];
					case 14:
						forms = new string[] { StringDecoder.Decode(-402833103), StringDecoder.Decode(-402833088), StringDecoder.Decode(-402833072), root + StringDecoder.Decode(-402832677), root + StringDecoder.Decode(-402832682), StringDecoder.Decode(-402833053) };
						return forms[row];
					case 15:
					case 16:
					case 17:
					case 18:
					case 19:
					case 20:
					case 21:
					case 22:
					case 23:
					case 24:
					case 25:
						// Row 0 replaces the last character of the root with a fixed string before
						// adding its ending. For example, root "abcd" becomes "abc" followed by
						// that string. Rows 1 to 5 use the unchanged root, and an empty root makes
						// Remove throw.
						changedRoot = root.Remove(root.Length - 1);
						changedRoot += StringDecoder.Decode(-402833037);
						forms = new string[] { changedRoot + StringDecoder.Decode(-402832765), root + StringDecoder.Decode(-402832694), root + StringDecoder.Decode(-402832701), root + StringDecoder.Decode(-402832677), root + StringDecoder.Decode(-402832682), root + StringDecoder.Decode(-402832660) };
						return forms[row];
					case 26:
					case 27:
					case 28:
					case 29:
						// Makes the same row 0 change as cases 15 to 25, but rows 3 and 4 use the
						// endings of case 8.
						changedRoot = root.Remove(root.Length - 1);
						changedRoot += StringDecoder.Decode(-402833037);
						forms = new string[] { changedRoot + StringDecoder.Decode(-402832765), root + StringDecoder.Decode(-402832694), root + StringDecoder.Decode(-402832701), root + StringDecoder.Decode(-402832667), root + StringDecoder.Decode(-402832656), root + StringDecoder.Decode(-402832660) };
						return forms[row];
					case 30:
						// Cases 30 and 31 fix only row 0 and build rows 1 to 5 the same way as
						// cases 6 and 7.
						forms = new string[] { StringDecoder.Decode(-402831736), root + StringDecoder.Decode(-402832694), root + StringDecoder.Decode(-402832701), root + StringDecoder.Decode(-402832677), root + StringDecoder.Decode(-402832682), root + StringDecoder.Decode(-402832660) };
						return forms[row];
					case 31:
						forms = new string[] { StringDecoder.Decode(-402831738), root + StringDecoder.Decode(-402832694), root + StringDecoder.Decode(-402832701), root + StringDecoder.Decode(-402832677), root + StringDecoder.Decode(-402832682), root + StringDecoder.Decode(-402832660) };
						return forms[row];
				}
			}

			// Reached in column 0 for a name that is not in the special table. Only the requested
			// row is filled, and the other five stay empty.
			forms = new string[6] { "", "", "", "", "", "" };
			// BuildInflection trims two characters from verb itself rather than reusing root. For
			// a name that ended with the four-character-trim suffix, its stem is therefore longer
			// than root.
			forms[row] = BuildInflection(verb, column, row);
		}

		// For column 0 this is the BuildInflection result, and for any other column it is "".
		return forms[row];
	}
}
