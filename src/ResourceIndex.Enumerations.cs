using System;
using System.Collections.Generic;

internal sealed partial class ResourceIndex
{
    public IEnumerable<string> GetTenseNames()
    {
        foreach (string[] tense in codeTable)
        {
            yield return tense[1];
        }
    }

    public IEnumerable<string> GetTenseCodes()
    {
        foreach (string[] tense in codeTable)
        {
            yield return tense[0];
        }
    }

    public IEnumerable<string> GetTenseEntryCounts()
    {
        foreach (string[] tense in codeTable)
        {
            // The first two fields are the code and the name, so the remaining fields are the
            // entries; a row with four fields counts 2.
            int count = tense.Length - 2;
            yield return count.ToString();
        }
    }

    public IEnumerable<string> GetItems()
    {
        foreach (string item in entryNames)
        {
            yield return item;
        }
    }

    public IEnumerable<string> GetMatchingSpellings(int code)
    {
        foreach (string[] tense in codeTable)
        {
            // Every code field must parse as an integer, or the whole enumeration throws on
            // reaching it.
            if (int.Parse(tense[0]) != code)
            {
                continue;
            }
            // All fields of a matching row are yielded, the code and name included.
            foreach (string item in tense)
            {
                yield return item;
            }
        }
    }

    public IEnumerable<string> GetForms()
    {
        foreach (string form in matches)
        {
            yield return form;
        }
    }

    public IEnumerable<string> GetAltForms()
    {
        foreach (string form in matches)
        {
            yield return ToAltForm(form);
        }
    }

    public IEnumerable<string> GetSortedAltForms()
    {
        // The array starts empty, so with no matches nothing is yielded; the resize on each pass
        // grows it to exactly the number of matches.
        string[] sorted = new string[0];
        int count = 1;
        foreach (string form in matches)
        {
            Array.Resize<string>(ref sorted, count);
            sorted[count - 1] = ToAltForm(form);
            count++;
        }
        Array.Sort<string>(sorted);
        foreach (string form in sorted)
        {
            yield return form;
        }
    }

    private static string ToAltForm(string form)
    {
        string altForm = string.Empty;
        // Forms with the matched ending lose their last three characters and take the replacement
        // ending; every other form is returned unchanged.
        if (form.EndsWith(StringDecoder.Decode(-402818453)))
        {
            altForm = form.Substring(0, form.Length - 3);
            altForm = string.Concat(altForm, StringDecoder.Decode(-402825102));
        }
        else
        {
            altForm = form;
        }
        return altForm;
    }
}
