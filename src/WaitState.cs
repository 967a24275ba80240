/*
 * A squad's wait phase, while its target is beyond the prepare range. A squad with a path
 * (freeWalk) walks it leg by leg and rests at each waypoint for the time in its name; a squad
 * without one (asleep) stands; a squad launched from a ship keeps chasing its target. Once the
 * target comes into range, the wait hands over to the ready state as soon as
 * StateAI.isEnterPrepareState allows, which for walkers is at the end of the leg.
 */
using UnityEngine;
using Res;

public class WaitState : State
{
    public const int asleep = 0;
    public const int freeWalk = 1;

    private float reachTime = -1f;

    public override bool checkIsStart()
    {
        return m_start == 1;
    }

    public override void delayStart()
    {
        initMovement();
        m_start = 1;
    }

    public override void end()
    {
        m_start = 0;
        isStart = false;
    }

    public override void initMovement()
    {
        reachTime = -1f;
        stateAI.getPrepareState();
        if (stateAI.waitPrepareState == freeWalk)
        {
            if (movement == null)
            {
                // A squad launched from a ship moves only through followTargetPathAI, so its walk
                // is the chase, which never ends by itself.
                movement = stateAI.grounpAI.coreAI.isDispath ? new DefenceMovement { stayTime = Mathf.Infinity } : new MoveMovement();
            }
            movement.myState = this;
            movement.startMovement();
        }
    }

    /// <summary>
    /// Runs once per cycle like the other states: a running ready or attack state hands over to
    /// this one, and a pending start of theirs is dropped.
    /// </summary>
    public override void start()
    {
        if (m_start == 0 && !isStart)
        {
            isStart = true;
            bool isReady = stateAI.prepareStateAI.checkIsStart();
            bool isAttack = stateAI.attackStateAI.checkIsStart();
            stateAI.prepareStateAI.end();
            stateAI.attackStateAI.end();
            if (isReady)
            {
                stateAI.prepareStateAI.prepareChangeToWait();
            }
            else if (isAttack)
            {
                stateAI.attackStateAI.attackChangeToWait();
            }
            else
            {
                delayStart();
            }
        }
    }

    public override void update()
    {
        if (!checkIsStart())
        {
            return;
        }
        if (stateAI.grounpAI.coreAI.distanceState != Base_AI.DISTANCE_STATE.wait)
        {
            if (stateAI.isEnterPrepareState())
            {
                stateAI.prepareStateAI.end();
                stateAI.attackStateAI.end();
                end();
                waitChangeToReady();
            }
        }
        else if (stateAI.waitPrepareState == freeWalk && movement.checkIsEnd())
        {
            // Rests at the waypoint reached, then walks the next leg; defence points carry no rest.
            if (reachTime < 0f)
            {
                reachTime = Time.time;
                movement.stayTime = stateAI.grounpAI.isHaveDefencePath ? 0f : stateAI.grounpAI.autoPahtAI.stayTimeVal;
            }
            else if (Time.time - reachTime >= movement.stayTime)
            {
                reachTime = -1f;
                movement.startMovement();
            }
        }
    }

    /// <summary>
    /// Stops the walk if it still runs, then delay-starts the ready state.
    /// </summary>
    public void waitChangeToReady()
    {
        if (movement != null && movement.isStart)
        {
            movement.endMovement();
        }
        myChangeState = stateAI.prepareStateAI;
        myChangeState.delayStart();
    }
}
