/// <summary>
/// Outcome of an action, reported with its ActionFacebook kind through
/// FacebookActionFinishCallabck.
/// </summary>
public enum ActionState
{
	Success,

	Error,

	Cancel,

	PermisionNotPermitted
}
