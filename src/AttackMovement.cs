/*
 * Attack step of a movement sequence: starting and ending tell the group AI to begin or stop
 * attacking, and checkIsEnd reports finished only once isStart is cleared.
 */
using UnityEngine;

public class AttackMovement : Movement 
{
	
	public override void endMovement()    
    {
        isStart = false;
        myState.stateAI.grounpAI.groupEndAttack();
    }

    public override void startMovement()
    {
        isStart = true;
        myState.stateAI.grounpAI.groupStartAttack();
    }
	
	public override bool checkIsEnd()
    {
        if (isStart)
        {
            return false;
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
        return true;
    }
}
