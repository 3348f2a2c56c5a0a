/// <summary>
/// An enum of four named states, valued 0 to 3 in declaration order.
/// </summary>
public enum FaceBookIconBehaviourType
{
    FACEBOOK_ICON,
    LOADING,
    HIDE,
    CRASH
}
