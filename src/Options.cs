/// <summary>
/// The practice filter: the two values that ResourceIndex.ApplyFilter takes.
/// </summary>
internal sealed class Options
{
    // Ending bits 1, 2, 4 and 8; all of them by default.
    public int Endings { get; set; } = 15;

    // Tense code bits 1, 2 and 4; all of them by default.
    public int TenseCodes { get; set; } = 7;
}
