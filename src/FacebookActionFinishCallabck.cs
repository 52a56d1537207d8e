/// <summary>
/// Callback signature giving the finished Facebook action and its resulting ActionState.
/// </summary>
public delegate void FacebookActionFinishCallabck(ActionFacebook action, ActionState statae);
