using UnityEngine;

/// <summary>
/// Holds the gray and lit star objects. Start and Update are empty.
/// </summary>
public class StarInfoUnit : MonoBehaviour {
	
	public GameObject starGrayObj;
	
	public GameObject starLightObj;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
