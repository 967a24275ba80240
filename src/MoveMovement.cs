/// <summary>
/// One leg of the squad's path, on its auto path or between its defence points
/// (Group_AI.startMove). It is over once the squad reaches the leg's end.
/// </summary>
public class MoveMovement : Movement
{
    public override void startMovement()
    {
        isStart = true;
        myState.stateAI.grounpAI.startMove();
    }

    public override void endMovement()
    {
        isStart = false;
        myState.stateAI.grounpAI.endMove();
    }

    public override bool checkIsEnd()
    {
        return !isStart || myState.stateAI.grounpAI.isMoveOver();
    }
}
