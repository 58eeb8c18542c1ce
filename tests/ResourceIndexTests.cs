/*
 * Tests ResourceIndex on its own. The tests cover conjugation through BuildForms and
 * GetInflectedForm, filtering and random picks, name and value lookups, suffix stripping, code
 * labels and spellings.
 */
using System.Linq;
using Xunit;

public sealed class ResourceIndexTests
{
    /// <summary>
    /// xUnit makes a new test-class instance for each test, so state set here, such as
    /// CurrentName("x"), does not carry into other tests.
    /// </summary>
    private readonly ResourceIndex index = new ResourceIndex();

    [Fact]
    public void ConjugationCutsTheMarkersBeforeBuildingTheForms()
    {
        string marked = "ab" + StringDecoder.Decode(-402818453);
        // A word ending in the three-character marker gives the same forms as the word with those
        // three characters cut; the second ending cuts two.
        Assert.Equal(index.BuildForms(marked.Substring(0, marked.Length - 3), 0, 1), index.GetInflectedForm(marked, 0, 1));
        string ending = "ab" + StringDecoder.Decode(-402824795);
        Assert.Equal(index.BuildForms(ending.Substring(0, ending.Length - 2), 0, 1), index.GetInflectedForm(ending, 0, 1));
    }

    [Fact]
    public void ConjugationGivesSpecialFormsTheirOwnForm()
    {
        // This input maps to its own form instead of one built from its ending.
        Assert.Equal(StringDecoder.Decode(-402832694), index.BuildForms(StringDecoder.Decode(-402832887), 0, 2));
    }

    [Theory]
    [InlineData(-402817720, -402832728)]
    [InlineData(-402817700, -402832677)]
    [InlineData(-402817696, -402832667)]
    public void ConjugationTakesTheEndingTableOfTheVerb(int ending, int rowThree)
    {
        // The verb's last two characters pick the ending table: column 0, row 3 is the root plus
        // that table's ending, while column 1 gives an empty string.
        string verb = "ab" + StringDecoder.Decode(ending);
        Assert.Equal(verb.Substring(0, verb.Length - 2) + StringDecoder.Decode(rowThree), index.BuildForms(verb, 0, 3));
        Assert.Equal(string.Empty, index.BuildForms(verb, 1, 3));
    }

    [Fact]
    public void ConjugationOfAnotherEndingGivesTheBareRoot()
    {
        // An unknown two-character ending is still cut, leaving the root: "abcd" gives "ab".
        Assert.Equal("ab", index.BuildForms("abcd", 0, 3));
    }

    [Fact]
    public void PickWithNoMatchKeepsTheCurrentEntry()
    {
        index.CurrentName("x");
        // A zero mask for either the endings or the tense codes leaves nothing that matches.
        index.ApplyFilter(0, 7);
        Assert.Equal(0, index.GetMatchCount());
        index.ApplyFilter(15, 0);
        Assert.Equal(0, index.GetMatchCount());
        // With no matches, the pick returns a fixed decoded string and the current name stays "x".
        Assert.Equal(StringDecoder.Decode(-402818463), index.PickRandomEntry());
        Assert.Equal("x", index.CurrentName());
    }

    [Fact]
    public void LookupsFindEntriesAndCodes()
    {
        string name = index.EnumerateEntryNames().ElementAt(10);
        Assert.True(index.ContainsEntry(name));
        // Names and values are enumerated in the same order, so the eleventh of each belong
        // together.
        Assert.Equal(index.EnumerateEntryValues().ElementAt(10), index.LookupValue(name));
        Assert.False(index.ContainsEntry("x"));
        // An unknown name gives a fixed decoded string, not null.
        Assert.Equal(StringDecoder.Decode(-402817676), index.LookupValue("x"));

        string marker = StringDecoder.Decode(-402818453);
        Assert.Equal("ab" + marker.Substring(0, marker.Length - 3), ResourceIndex.StripSuffix("ab" + marker));
        // A word without the marker comes back unchanged.
        Assert.Equal("abc", ResourceIndex.StripSuffix("abc"));

        int code = int.Parse(StringDecoder.Decode(-402821507));
        Assert.Equal(StringDecoder.Decode(-402819330), index.FindCodeLabel(code));
        // Code 0 has no label and gives the same fallback string as an empty pick.
        Assert.Equal(StringDecoder.Decode(-402818463), index.FindCodeLabel(0));
        // Expects exactly six spellings, in this order.
        Assert.Equal(new[] { -402821507, -402819330, -402818142, -402818116, -402818097, -402823979 }.Select(StringDecoder.Decode), index.GetMatchingSpellings(code));
    }

    [Fact]
    public void SpellingsComeFromTheFilledRows()
    {
        string alt;
        // GetSpelling(1, 0) gives an empty string and sets the out spelling to empty as well.
        Assert.Equal(string.Empty, index.GetSpelling(1, 0, out alt));
        Assert.Equal(string.Empty, alt);
        Assert.Equal(StringDecoder.Decode(-402817782), index.GetAltSpelling(index.EnumerateEntryNames().ElementAt(5), 0, 0, out alt));
    }
}
