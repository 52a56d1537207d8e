/// <summary>
/// Three values, no1 to no3, numbered zero to two by default.
/// </summary>
public enum AggressionBot
{
	no1,

	no2,

	no3
}
