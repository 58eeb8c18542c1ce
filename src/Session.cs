/// <summary>
/// The practice session that the main form creates at start-up.
/// </summary>
internal sealed class Session
{
}
