/// <summary>
/// Base for list buttons that report drags along one screen axis once movement passes a threshold
/// distance.
/// </summary>
public abstract class SO_ListButton : SO_BaseButton
{
	public float start;

	public float distance;

	public abstract bool checkIsDrag();

	public abstract void getDistance();
}
