using UnityEngine;

public class EnvironmentUI : MonoBehaviour {

	static public EnvironmentUI instance;

	// Use this for initialization
	void Awake () {
		// The last instance to wake becomes the static one; nothing checks for duplicates.
		instance = this;
	}

	
	public void init()
	{

	}

}
