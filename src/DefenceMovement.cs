using UnityEngine;

/// <summary>
/// The ready phase: ground squads stop and face their target, warplane squads chase it
/// (Group_AI.groupStartDefence). It is over after stayTime seconds, and ends itself then.
/// </summary>
public class DefenceMovement : Movement
{
    private float startTime;

    public override void startMovement()
    {
        isStart = true;
        startTime = Time.time;
        myState.stateAI.grounpAI.groupStartDefence();
    }

    public override void endMovement()
    {
        isStart = false;
        myState.stateAI.grounpAI.groupEndDefence();
    }

    public override bool checkIsEnd()
    {
        if (isStart && Time.time - startTime >= stayTime)
        {
            endMovement();
        }
        return !isStart;
    }
}
