/*
 * Runs in edit mode too, renaming its GameObject to strName every frame; Start sets strName to
 * "child".
 */
using UnityEngine;

[ExecuteInEditMode]
public class FixTheName : MonoBehaviour {

	public string strName;

	void Start () {
		strName = "child";
	}

	void Update () {
		transform.name = strName;
	}

}
