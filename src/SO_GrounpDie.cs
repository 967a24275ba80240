using UnityEngine;

/// <summary>
/// 小队全灭: counts the squads wiped out in this run, hostile and friendly apart.
/// </summary>
public class SO_GrounpDie : MonoBehaviour {
	public int hostileDieCount;
	public int friendlyDieCount;

	public void dieGrounp(Group_AI grounp){
		if (grounp.isFriend){
			friendlyDieCount++;
		}else{
			hostileDieCount++;
		}
	}

	public void reset(){
		hostileDieCount = friendlyDieCount = 0;
	}
}
