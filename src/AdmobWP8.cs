using UnityEngine;

/// <summary>
/// Empty component; it defines no fields or methods.
/// </summary>
public class AdmobWP8 : MonoBehaviour {



}
