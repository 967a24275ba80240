/*
 * Moves a group's core AI unit toward, or in attack passes around, its shot target each frame.
 * startToFollow halts the group's AutoPath_AI and RandomPath_AI and picks a mode, and Update then
 * either chases the target with prepareToMove or runs attackAndMove. An attack starts with a STOP
 * phase that turns toward the target and fires for 2 to 3 seconds. After that, each finished pass
 * calls updateAttackFlyAim to plan the next straight LINE flight past the target. Pass timing,
 * endpoints, strategy and the two out-of-bounds flags are shared between these methods.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class FollowTargetPath_AI : MonoBehaviour {

	[FormerlySerializedAs("grounpAI")]
	public Group_AI grounp_AI;

	[FormerlySerializedAs("isStartFollow")]
	public bool isStartToFollow;

	public bool isAttacking;

	public Vector3 targetPosition;

	public float speed;

	[FormerlySerializedAs("startAttackTime")]
	public float startAttackingTime;

	[FormerlySerializedAs("attackFlyTime")]
	public float attackingFlyTime;

	[FormerlySerializedAs("startAttackPosition")]
	public Vector3 startToAttackPosition;
	
	[FormerlySerializedAs("endAttackPosition")]
	public Vector3 endToAttackPosition;
	
	/// <summary>
	/// Incremented on each new pass and wrapped at 100. Its parity picks a near or far pass, and
	/// the value 0 also resets the altitude.
	/// </summary>
	public int randomIndex;
	
	public STRATEGY planeStragegy = STRATEGY.LINE;
	
	public bool isAtStopStateShot;
	
	[FormerlySerializedAs("moveShotIndex")]
	public int moveAndShotIndex;
	
	[FormerlySerializedAs("moveShotStartTime")]
	public float moveAndShotStartTime;

	/// <summary>
	/// isStartOutOfBounds lets a unit that began outside the reachable area fly inward.
	/// isMoveOutOfBounds records that a pass was cut short at the edge, so the next pass turns
	/// back.
	/// </summary>
	public bool isStartOutOfBounds;
	public bool isMoveOutOfBounds;
	
	public enum STRATEGY { 
		LINE,
		STOP
	};

	/// <summary>
	/// Time of the last full check in checkFlyCanShot, used to limit checks to every 0.2 seconds.
	/// </summary>
	float checkShotTime;
	/// <summary>
	/// Returns true when the current pass is over, which tells Update to plan a new one, and false
	/// while it is still in progress.
	/// </summary>
	public bool attackAndMove(){
		if(planeStragegy == STRATEGY.LINE)
		{
			if(Time.time - startAttackingTime < attackingFlyTime)
			{
				// Linear interpolation by elapsed fraction. For example, start (0,0,0), end
				// (100,0,0), fly time 2 and 0.5 s elapsed give (25,0,0).
				Vector3 newPos = startToAttackPosition+(endToAttackPosition-startToAttackPosition)*(Time.time-startAttackingTime)/attackingFlyTime;
				// Once a position is reachable, the start flag clears. Leaving the area after that
				// ends the pass early with isMoveOutOfBounds set.
				if (SO_Scene.instance.checkThisPositioinCanReach(newPos) || isStartOutOfBounds) {//范围检测
					if (SO_Scene.instance.checkThisPositioinCanReach(newPos)) {
						isStartOutOfBounds = false;
					}
					grounp_AI.coreAI.transform.position = newPos;//world
					lookAtAim(endToAttackPosition);
					
					if(checkFlyCanShot()){
						getWarplaneShotAim();
					}
					
					return false;
				} else {
					isMoveOutOfBounds = true;
					return true;
				}
			}
			else
			{
				// Snapping to the endpoint removes any overshoot left by the last frame's time
				// step.
				grounp_AI.coreAI.transform.position = endToAttackPosition;
				
				return true;
			}
		}
		else if(planeStragegy == STRATEGY.STOP)
		{
			if(Time.time - startAttackingTime < attackingFlyTime)
			{
				// Turns toward the target at the unit's own height, and may fire only when the
				// rotate call returns true.
				if(lookAtAim(new Vector3(grounp_AI.coreAI.shotAimObj.transform.position.x, grounp_AI.coreAI.transform.position.y, grounp_AI.coreAI.shotAimObj.transform.position.z)))
				{
					if(checkFlyCanShot()){
						getWarplaneShotAim();
					}
				}
				
				GunshipGameLogShow.Instance.FuncShowLogic();
				
				return false;
			}
			else
			{
				return true;
			}
		}
		else
		{
			
			// Any other strategy value ends the pass at once.
			return true;
		}
	}
	
	bool checkFlyCanShot(){
		if(grounp_AI.coreAI.shotAimObj != null){
			// The timestamp is updated as soon as the 0.2 s gate passes, even if the later checks
			// fail.
			if(Time.time - checkShotTime > 0.2f){
				checkShotTime = Time.time;
				if(Time.time - grounp_AI.coreAI.shootTime >= grounp_AI.coreAI.AIData.shotIntervalTime){
					Vector2 forward = new Vector2(grounp_AI.coreAI.transform.forward.x, grounp_AI.coreAI.transform.forward.z);
					
					Vector3 shotPos = grounp_AI.coreAI.shotAimObj.transform.position;
					Vector2 dire = new Vector2(shotPos.x - grounp_AI.coreAI.transform.position.x, grounp_AI.coreAI.shotAimObj.transform.position.z - grounp_AI.coreAI.transform.position.z);
					
					// Compares only the XZ plane: a negative dot product means the target is
					// behind the unit, so it does not fire.
					if(Vector2.Dot(forward,dire) < 0){
						return false;
					}
					
					// Squared lengths avoid a square root. For example, attackDistance 300 and a
					// target 250 away give 62500 <= 90000, so the unit can fire.
					if(Vector3.SqrMagnitude(grounp_AI.coreAI.shotAimObj.transform.position-grounp_AI.coreAI.transform.position) <= grounp_AI.myGroupFight.attackDistance*grounp_AI.myGroupFight.attackDistance){
						return true;
					}
				}
			}
		}
		
		GunshipGameLogShow.Instance.FuncShowLogic();
		
		return false;
	}
	
    public void endFollowing()
    {
        isStartToFollow = false;
    }
	
	public void getWarplaneShotAim(){
		if(grounp_AI.coreAI.shotAimObj != null){
			if(grounp_AI.coreAI.checkProbalityShot()){ // 概率开枪
				// If the target is a Base_AI, aim switches to a random member of that target's
				// group before firing.
				Base_AI baseAIScript = grounp_AI.coreAI.shotAimObj.GetComponent<Base_AI>();
				if(baseAIScript != null){
					int sum = baseAIScript.grounp_AI.groupAIList.Count;
					int ran = Random.Range(0, sum);
					
					grounp_AI.coreAI.shotAimObj = baseAIScript.grounp_AI.groupAIList[ran].gameObject;
				}
						
				grounp_AI.coreAI.shot();
			}
			
			// shootTime is reset even when the probability check skips the shot, so the next try
			// waits a full shot interval.
			grounp_AI.coreAI.shootTime = Time.time;
		}
		
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void init () {
		// On a slow device, the group speed is reduced to 70% before this unit copies it.
		if(SO_MobileLayer.checkPlaneSlow()){
			grounp_AI.myGroup.speed = grounp_AI.myGroup.speed*0.7f;
		}
		speed = grounp_AI.myGroup.speed;//更改同时变化的速度，舍弃为不同步速度。
		// A random offset of up to 5 either way keeps group members from moving in lockstep.
		speed = speed + Random.Range(-5f, 5f);
	}
	
	public bool lookAtAim(Vector3 target){
		Vector3 orientation = target - grounp_AI.coreAI.transform.position;
		// Quaternion.LookRotation needs a non-zero direction, so when the unit is already on the
		// target it rotates to identity instead.
		if(orientation != Vector3.zero){
			return grounp_AI.coreAI.rotate(Quaternion.LookRotation(orientation));
		}
		
		GunshipGameLogShow.Instance.FuncShowLogic();
		
		return grounp_AI.coreAI.rotate(Quaternion.Euler(Vector3.zero));
	}
	
	public void prepareToMove(){
		if(grounp_AI.coreAI.shotAimObj != null){
			targetPosition = grounp_AI.coreAI.shotAimObj.transform.position;
	
			Vector3 pos = targetPosition - grounp_AI.coreAI.transform.position;
			
			// If the target is at least one step away, the unit moves one step of speed*deltaTime.
			// Otherwise it snaps onto the target. For example, speed 100 and deltaTime 0.02 give a
			// step of 2, so a gap of 1.5 snaps.
			if(pos.x*pos.x + pos.y*pos.y + pos.z*pos.z >= speed*speed*Time.deltaTime*Time.deltaTime){
				pos = pos.normalized;
				grounp_AI.coreAI.transform.position += pos*speed*Time.deltaTime;
				
				grounp_AI.coreAI.move();
				
				lookAtAim(targetPosition);
			}else{
				pos = targetPosition - grounp_AI.coreAI.transform.position;
				grounp_AI.coreAI.transform.position += pos;
				grounp_AI.coreAI.move();
				
				lookAtAim(targetPosition);
			}
		}
		
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	void setGrounpPathAI(){
		AutoPath_AI autoPathAIScript = grounp_AI.GetComponent <AutoPath_AI>();
		if(autoPathAIScript != null){
			autoPathAIScript.isStartToMove = false;
		}
		
		RandomPath_AI randomPathAIScript = grounp_AI.GetComponent<RandomPath_AI>();
		if(randomPathAIScript != null){
			randomPathAIScript.isStartRandom = false;
		}
		
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public void startToFollow(bool isAttack){
		setGrounpPathAI();
		
		isAttacking = isAttack;
		isStartToFollow = true;
		// An attack starts in STOP mode for 2 to 3 seconds; attackAndMove then hands over to
		// updateAttackFlyAim for LINE passes.
		if(isAttack){
			planeStragegy = STRATEGY.STOP;
			attackingFlyTime = Random.Range(2f, 3f);
			
		}else{
			// A chase is cancelled when the group has neither an auto nor a defence path and the
			// core unit is not dispatched.
			if(grounp_AI.myGroupFight.stateAI.grounpAI.isHaveAutoPath == false && grounp_AI.myGroupFight.stateAI.grounpAI.isHaveDefencePath == false){
				if(grounp_AI.coreAI.isDispath == false){
					isStartToFollow = false;
				}
			}
		}
		
		GunshipGameLogShow.Instance.GameShowUpdate();
		// Records whether the unit starts outside the reachable area, so attackAndMove lets it fly
		// back in.
		isStartOutOfBounds = !SO_Scene.instance.checkThisPositioinCanReach(grounp_AI.coreAI.transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		if(isStartToFollow){
			if(isAttacking){
				// When a pass finishes, the next one is planned in the same frame.
				if(attackAndMove()) {
					updateAttackFlyAim();
				}
			}
			else
			{
				prepareToMove();
			}
		}
		
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
	public void updateAttackFlyAim(){
		planeStragegy = STRATEGY.LINE;
		
		float distance = 0;
		Vector2 targetVector = Vector2.zero;
		// Even passes go 0.8 to 1.2 times the leader-to-target distance. Odd passes go 1.6 to 2
		// times that distance and lean harder toward the target line. Both results are clamped to
		// 300 to 1000, so 500 times 1.8 gives 900, and 500 times 2.2 would give 1000.
		if(randomIndex%2 == 0){
			distance = Vector3.Distance(grounp_AI.groupAIList[0].transform.position, grounp_AI.coreAI.shotAimObj.transform.position)*Random.Range(0.8f, 1.2f);
			if(distance <= 300){
				distance = 300;
			}
			if(distance >= 1000){
				distance = 1000;
			}
			
			Vector2 forward0 = new Vector2(grounp_AI.groupAIList[0].transform.forward.x, grounp_AI.groupAIList[0].transform.forward.z);
			
			Vector3 shotPos = grounp_AI.coreAI.shotAimObj.transform.position;
			Vector2 zeroToBase = new Vector2(shotPos.x - grounp_AI.groupAIList[0].transform.position.x, grounp_AI.coreAI.shotAimObj.transform.position.z - grounp_AI.groupAIList[0].transform.position.z);
			
			// Blends the leader's XZ forward with the leader-to-target direction. Adding the
			// result to the target position puts the endpoint beyond the target, so the pass flies
			// over it.
			targetVector = (forward0.normalized+zeroToBase.normalized*Random.Range(1f, 3f))/2f;
			// After a pass was cut short at the edge, the new direction is the reverse of the
			// leader's forward.
			if (isMoveOutOfBounds) {
				targetVector = -forward0.normalized;
				isMoveOutOfBounds = false;
			}
			targetVector.Normalize();
			targetVector = targetVector*distance;
		}else {
			distance = Vector3.Distance(grounp_AI.groupAIList[0].transform.position, grounp_AI.coreAI.shotAimObj.transform.position)*Random.Range(1.6f, 2f);
			if(distance <= 300){
				distance = 300;
			}
			if(distance >= 1000){
				distance = 1000;
			}
			
			Vector2 forward0 = new Vector2(grounp_AI.groupAIList[0].transform.forward.x, grounp_AI.groupAIList[0].transform.forward.z);
			
			Vector3 shotPos = grounp_AI.coreAI.shotAimObj.transform.position;
			Vector2 zeroToBase = new Vector2(shotPos.x - grounp_AI.groupAIList[0].transform.position.x, grounp_AI.coreAI.shotAimObj.transform.position.z - grounp_AI.groupAIList[0].transform.position.z);
			
			targetVector = (forward0.normalized+zeroToBase.normalized*Random.Range(5f, 10f))/2f;
			if (isMoveOutOfBounds) {
				targetVector = -forward0.normalized;
				isMoveOutOfBounds = false;
			}
			targetVector.Normalize();
			targetVector = targetVector*distance;
		}
		
		float YValue = grounp_AI.groupAIList[0].transform.position.y;
		// Only when randomIndex is 0 is the altitude set from the target: 0 to 40 above it if the
		// target name contains "plane", otherwise 90 to 150 above it. All other passes keep the
		// leader's height.
		if(randomIndex == 0){
			if(grounp_AI.coreAI.shotAimObj.name.Contains("plane")){
				YValue = grounp_AI.coreAI.shotAimObj.transform.position.y+Random.Range(0f, 40f);
			}else{
				YValue = grounp_AI.coreAI.shotAimObj.transform.position.y+Random.Range(90f, 150f);
			}
		}
		
		//当前使用依据目标位置目标机静止时的计算
		targetPosition = new Vector3(targetVector.x+grounp_AI.coreAI.shotAimObj.transform.position.x, YValue, targetVector.y+grounp_AI.coreAI.shotAimObj.transform.position.z);
		
		float targetDis = Vector3.Distance(grounp_AI.coreAI.transform.position, targetPosition);
		startAttackingTime = Time.time;
		// Fly time keeps the speed constant over the pass. For example, 600 units at speed 120
		// take 5 seconds.
		attackingFlyTime = targetDis/speed;
		startToAttackPosition = grounp_AI.coreAI.transform.position;
		endToAttackPosition = targetPosition;
		moveAndShotIndex = 1;
		randomIndex++;
		if(randomIndex >= 100){
			randomIndex = 0;
		}
		
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
	
}
