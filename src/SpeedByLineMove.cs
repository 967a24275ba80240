/*
 * Scrolls the renderer's shared material texture sideways by speed units per second, wrapping the
 * offset by 10 to keep it within ±10; every renderer sharing the material scrolls too.
 */
using UnityEngine;

public class SpeedByLineMove : MonoBehaviour {

	public float speed=1f;

	public Material material;

	void Start () {
		material=this.gameObject.renderer.sharedMaterial;
	}
	
	// Update is called once per frame
	void Update () {

		material.mainTextureOffset+=new Vector2(Time.deltaTime*speed,0f);

		if(material.mainTextureOffset.x>=10f)
		{
			material.mainTextureOffset-=new Vector2(10f,0f);
		}
		else if(material.mainTextureOffset.x<=-10f)
		{
			material.mainTextureOffset+=new Vector2(10f,0f);
		}

                GunshipGameLogShow.Instance.GameShowUpdate ();
	}
}
