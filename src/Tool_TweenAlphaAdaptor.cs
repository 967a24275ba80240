/// <summary>
/// Shows or hides its object with the TweenAlpha on it (see Tool_TweenAdaptor).
/// </summary>
public class Tool_TweenAlphaAdaptor : Tool_TweenAdaptor<TweenAlpha>
{
}
