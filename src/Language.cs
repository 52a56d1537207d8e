/// <summary>
/// Base of the per-game text classes; each reads its strings from the localization table.
/// </summary>
public class Language
{
}
