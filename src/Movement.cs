using Res;

/// <summary>
/// What a state makes its squad do while it runs: startMovement begins it, endMovement stops it,
/// checkIsEnd tells whether it is over.
/// </summary>
public abstract class Movement
{
    public State myState;
    public bool isStart;
    /// <summary>
    /// Seconds the movement holds, where the kind uses it.
    /// </summary>
    public float stayTime;

    public abstract void startMovement();
    public abstract void endMovement();
    public abstract bool checkIsEnd();
}
