/*
 * Runs a group's ready phase, during which the defence movement plays until it finishes and the
 * state then ends together with the attack state. start chooses what to do from whichever sibling
 * state is running. If the wait or attack state is active, it ends both and lets that state hand
 * over. If neither is active, it starts this state directly for warplane groups and starts the
 * wait state for all others. underAttack forces the ready state once and ends the wait state
 * first. m_start == 1 marks the state as running, and isStart stops start from being entered
 * twice.
 */
using UnityEngine;
using UnityEngine.Serialization;
using Res;

public class ReadyState : State
{
    /// <summary>
    /// my movement
    /// </summary>
    [FormerlySerializedAs("defenceAction")]
    public Movement defenceMovement = new DefenceMovement();

    /// <summary>
    /// Set by underAttack and cleared only by end; while it is true, start does nothing.
    /// </summary>
    public bool isUnderAttack;

    public override bool checkIsStart()
    {
        return m_start == 1;
    }

    /// <summary>
    /// initMovement runs before m_start becomes 1, so update never checks a movement that has not
    /// yet started.
    /// </summary>
    public override void delayStart()
    {
        initMovement();
        m_start = 1;
    }

    public override void end()
    {
        m_start = 0;
        isStart = false;
        isUnderAttack = false;
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// The movement is swapped for defenceMovement only when the wait prepare state is freeWalk;
    /// otherwise the existing movement is restarted. The stay time is 0 on level 8 and a random 1
    /// to 2 seconds on every other level.
    /// </summary>
    public override void initMovement()
    {
        stateAI.getPrepareState();
        if (stateAI.waitPrepareState == WaitState.freeWalk)
        {
            movement = defenceMovement;
            if (GunshipGameData.level == 8)
            {
                movement.stayTime = 0;
            }
            else
            {
                movement.stayTime = Random.Range(1f, 2f);
            }
            movement.myState = this;
        }
        movement.startMovement();
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    /// <summary>
    /// Ends the current movement only if one exists and has not finished, then delay-starts the
    /// attack state.
    /// </summary>
    public void prepareChangeToAttack()
    {
        if ((movement != null) && !movement.checkIsEnd())
            movement.endMovement();
        myChangeState = stateAI.attackStateAI;
        myChangeState.delayStart();
        GunshipGameLogShow.Instance.GameShowUpdate();
    }

    public void prepareChangeToWait()
    {
        movement.endMovement();
        myChangeState = stateAI.waitStateAI;
        myChangeState.delayStart();
        GunshipGameLogShow.Instance.FuncShowLogic();
    }


    public override void start()
    {
        // Runs once per cycle: a second call before end, or any call while under attack, is
        // ignored.
        if (m_start == 0 && !isStart && !isUnderAttack)
        {
            isStart = true;
            // The handover from wait happens only when isEnterPrepareState agrees; otherwise
            // nothing starts.
            if (stateAI.waitStateAI.checkIsStart())
            {
                if (stateAI.isEnterPrepareState())
                {
                    stateAI.attackStateAI.end();
                    stateAI.waitStateAI.end();
                    stateAI.waitStateAI.waitChangeToReady();
                }
            }
            else if (stateAI.attackStateAI.checkIsStart())
            {
                // Both siblings are ended before attackChangeToPrepare so that neither keeps
                // updating.
                stateAI.waitStateAI.end();
                stateAI.attackStateAI.end();
                stateAI.attackStateAI.attackChangeToPrepare();
            }
            else
            {                
                // Neither sibling is running: warplane groups go straight to ready, while other
                // groups start the wait state and mark it started.
                if(stateAI.grounpAI.checkIsWarplaneGroup())
                {
                    delayStart();
                }
                else
                {
                    stateAI.waitStateAI.delayStart();
                    stateAI.waitStateAI.isStart = true;
                }
                
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public void underAttack()
    {
        if (!isUnderAttack)
        {
            if (stateAI.grounpAI.checkIsWarplaneGroup())
            {
                // A warplane group that has neither an auto path nor a defence path sets isDispath
                // on its core AI.
                if (!stateAI.grounpAI.isHaveAutoPath && !stateAI.grounpAI.isHaveDefencePath)
                {
                    stateAI.grounpAI.coreAI.isDispath = true;
                }
            }
            isUnderAttack = true;
            // The wait state and its movement are stopped before the ready movement begins.
            stateAI.waitStateAI.end();
            if (stateAI.waitStateAI.movement != null)
                stateAI.waitStateAI.movement.endMovement();
            delayStart();
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }

    public override void update()
    {
        if (checkIsStart())
        {
            // When the movement finishes, both this state and the attack state are ended.
            if (movement.checkIsEnd())
            {                
                end();
                stateAI.attackStateAI.end();
            }
        }
        GunshipGameLogShow.Instance.FuncShowLogic();
    }
}
