using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 显示中的小队: a squad is listed from the moment it spawns (Group_AI.blush) until it dies or the
/// level resets.
/// </summary>
public class SO_GrounpStateDisplay : MonoBehaviour {
	public List<Group_AI> grounpList = new List<Group_AI>();

	public void addGrounp(Group_AI grounp){
		if (!grounpList.Contains(grounp)){
			grounpList.Add(grounp);
		}
	}

	public void deleteGrounp(Group_AI grounp){
		grounpList.Remove(grounp);
	}
}
