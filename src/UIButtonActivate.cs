using UnityEngine;

/// <summary>
/// Simple example script of how a button can be used to toggle the visibility of a widget.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class UIButtonActivate : MonoBehaviour
{
	/// <summary>
	/// Object whose active state will be set by this button.
	/// </summary>

	public GameObject target;

	/// <summary>
	/// Whether to set the active state to true or false when clicked.
	/// </summary>

	public bool state = true;

	void OnClick ()
	{
		// Every click sets the same state rather than toggling it. A null target makes the click
		// do nothing.
		if (target != null) NGUITools.SetActive(target, state);
	}
}
