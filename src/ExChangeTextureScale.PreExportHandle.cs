/*
 * Debug tool: two on-screen buttons change count by plus or minus 5, and each GUI pass sets the
 * _Splat2 texture scale to the scale captured at Start plus count on both axes.
 */
using UnityEngine;

public class ExchangeTextureScale : MonoBehaviour {

	public Material mat;
	public Vector2 oldScale;

	public int count = 0;

	void OnGUI () {
		if (GUI.Button (new Rect (100f, 100f, 100f, 20f), "ADD " + count)) {
			count += 5;
		}

		if (GUI.Button (new Rect (230f, 100f, 100f, 20f), "GULS " + count)) {
			count -= 5;
		}

		// OnGUI can run several times a frame, so the scale is rewritten on every pass, not only
		// when a button is pressed.
		mat.SetTextureScale("_Splat2", new Vector2(oldScale.x + count, oldScale.y + count));
		
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	void Start () {
		oldScale = mat.GetTextureScale("_Splat2");
	}

	void Update () {
	}

}
