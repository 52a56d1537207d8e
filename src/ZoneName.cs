/// <summary>
/// Holds the zone code put in the "code" field of free-chip requests.
/// </summary>
public class ZoneName
{
	public const string FREECHIP = "joker2x_free_chip";
}
