/// <summary>
/// Shows or hides its object with the TweenScale on it (see Tool_TweenAdaptor).
/// </summary>
public class Tool_TweenScaleAdaptor : Tool_TweenAdaptor<TweenScale>
{
}
