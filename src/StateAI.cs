/*
 * A squad's state machine: wait (walk the path or stand), ready (ReadyState: stop and face, or
 * chase) and attack. The core member calls update every frame: all three states are updated, and
 * the state its distance state asks for is started. Each state's start hands over from whichever
 * sibling is running; a start that cannot hand over yet stays pending (isStart) until a sibling's
 * end clears it.
 */
using UnityEngine;
using Res;

public class StateAI
{
    public Group_AI grounpAI;
    public WaitState waitStateAI = new WaitState();
    public ReadyState prepareStateAI = new ReadyState();
    public AttackState attackStateAI = new AttackState();
    /// <summary>
    /// WaitState.freeWalk for a squad with an auto path or defence points, else WaitState.asleep.
    /// </summary>
    public int waitPrepareState = WaitState.asleep;

    public void init(Group_AI grounpAI)
    {
        this.grounpAI = grounpAI;
        waitStateAI.stateAI = prepareStateAI.stateAI = attackStateAI.stateAI = this;
        prepareStateAI.movement = prepareStateAI.defenceMovement;
        prepareStateAI.movement.myState = prepareStateAI;
        // A squad that never walks holds its defence until another state takes over; walkers get
        // a stay of their own in ReadyState.initMovement.
        prepareStateAI.movement.stayTime = Mathf.Infinity;
        attackStateAI.movement = new AttackMovement();
        attackStateAI.movement.myState = attackStateAI;
        reset();
    }

    /// <summary>
    /// Leaves every state stopped; the first update then starts the one the distance asks for.
    /// </summary>
    public void reset()
    {
        waitStateAI.end();
        prepareStateAI.end();
        attackStateAI.end();
    }

    public void getPrepareState()
    {
        waitPrepareState = (grounpAI.isHaveAutoPath || grounpAI.isHaveDefencePath) ? WaitState.freeWalk : WaitState.asleep;
    }

    /// <summary>
    /// True when the squad has nowhere to walk, so its members only ever stand.
    /// </summary>
    public bool isAllAsleep()
    {
        getPrepareState();
        return waitPrepareState == WaitState.asleep;
    }

    /// <summary>
    /// Whether the wait may hand over to ready now: escorted squads keep to their route, warplanes
    /// break off at once, walkers finish the leg first.
    /// </summary>
    public bool isEnterPrepareState()
    {
        if (grounpAI.isProtectOrEscort)
        {
            return false;
        }
        getPrepareState();
        return grounpAI.checkIsWarplaneGroup() || waitPrepareState == WaitState.asleep || waitStateAI.movement.checkIsEnd();
    }

    /// <summary>
    /// The states are updated before the start, so a ready stay that ends this frame (level 8's
    /// stay of 0) is started again at once and its chase runs on between frames.
    /// </summary>
    public void update()
    {
        waitStateAI.update();
        prepareStateAI.update();
        attackStateAI.update();
        switch (grounpAI.coreAI.distanceState)
        {
        case Base_AI.DISTANCE_STATE.wait:
            waitStateAI.start();
            break;
        case Base_AI.DISTANCE_STATE.prepare:
            prepareStateAI.start();
            break;
        default:
            attackStateAI.start();
            break;
        }
    }
}

/// <summary>
/// A squad's attack phase (AttackMovement): it runs until another state takes over. From the ready
/// state it starts at once; a walking squad reaches it through ready at the end of its leg.
/// </summary>
public class AttackState : State
{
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
        movement.startMovement();
    }

    public override void start()
    {
        if (m_start == 0 && !isStart)
        {
            isStart = true;
            if (stateAI.prepareStateAI.checkIsStart())
            {
                stateAI.waitStateAI.end();
                stateAI.prepareStateAI.end();
                stateAI.prepareStateAI.prepareChangeToAttack();
            }
            else if (!stateAI.waitStateAI.checkIsStart())
            {
                delayStart();
            }
        }
    }

    public override void update()
    {
        if (checkIsStart() && movement.checkIsEnd())
        {
            end();
        }
    }

    public void attackChangeToPrepare()
    {
        changeTo(stateAI.prepareStateAI);
    }

    public void attackChangeToWait()
    {
        changeTo(stateAI.waitStateAI);
    }

    private void changeTo(State state)
    {
        if (!movement.checkIsEnd())
        {
            movement.endMovement();
        }
        myChangeState = state;
        myChangeState.delayStart();
    }
}
