// Stand-in for the decoder that the program's strings are hidden behind. It decodes nothing: each
// key comes back as its own number in text, so every key stays distinct and the numeric code
// fields still parse.
using System.Globalization;

internal static class StringDecoder
{
    public static string Decode(int key)
    {
        return key.ToString(CultureInfo.InvariantCulture);
    }
}
