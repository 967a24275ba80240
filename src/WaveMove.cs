using UnityEngine;

/// <summary>
/// 速度线: scrolls the speed-line texture along x at speed (SO_Plane sets it from the plane's
/// speed). The offset adds up frame by frame, so a change of speed does not make the lines jump.
/// </summary>
public class WaveMove : MonoBehaviour
{
	public float speed = 1f;
	Material material;
	float offsetX;

	void Start()
	{
		material = gameObject.renderer.sharedMaterial;
	}

	void Update()
	{
		offsetX += speed * Time.deltaTime;
		// Kept within ±10 so the offset stays small over a long flight.
		if (offsetX >= 10f || offsetX <= -10f)
		{
			offsetX %= 10f;
		}
		material.mainTextureOffset = new Vector2(offsetX, 0f);
	}
}
