/*
 * Abstract base for states that subclasses fill in with start, update, end, start checks and
 * movement setup; each holds a Movement, a StateAI and another State.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace Res
{
	public abstract class State
	{
        public State myChangeState;

        [FormerlySerializedAs("action")]
		public Movement movement;
		public StateAI stateAI;
		
		public bool isStart;
		public int m_start;
		
		public abstract void start();
		public abstract void update();
		public abstract void end();
		
		public abstract bool checkIsStart();
		
		public abstract void delayStart();
		
		public abstract void initMovement();
	}
}
