using UnityEngine;

/// <summary>
/// Random display names for test identities, e.g. "Minh Lan 42".
/// </summary>
public static class NameGenerator
{
    static readonly string[] Names = { "An", "Bao", "Chau", "Duc", "Hoa", "Khoa", "Lan", "Linh", "Minh", "Nam", "Phuong", "Quan", "Thao", "Tuan", "Vy" };

    public static string GenRandomName()
    {
        return Names[Random.Range(0, Names.Length)] + " " + Names[Random.Range(0, Names.Length)] + " " + Random.Range(10, 100);
    }
}
