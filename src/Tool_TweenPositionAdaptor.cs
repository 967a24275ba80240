/// <summary>
/// Shows or hides its object with the TweenPosition on it (see Tool_TweenAdaptor).
/// </summary>
public class Tool_TweenPositionAdaptor : Tool_TweenAdaptor<TweenPosition>
{
}
