/*
 * Mirrors the part and anchor references of a WarplaneModelUnit on the warplane object, spins or
 * stops rotor parts, and maps weapon muzzle anchors to fire points. findMessage copies the model's
 * references, then hides the muzzle flashes through setWeaponShotEffect. setObjMessage adds a
 * Revolve or Revolve_Model to each rotor child. Unless those components are already present, it
 * must run before startFly or AIMessage, whose GetComponent calls would otherwise return null.
 * setShotPosition and setShotTran fill a caller's array of length 1, 2, 4 or 6 from
 * bulletShotArray or missileShotArray, and leave any other length untouched. Every method except
 * the empty stopShootBullet ends with a call on the GunshipGameLogShow singleton.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class BaseWarplane : MonoBehaviour
{
	/// <summary>
	/// FormerlySerializedAs lets Unity load values saved under the old field name, so renaming
	/// these fields keeps existing scene and prefab data.
	/// </summary>
	[FormerlySerializedAs("plane")]
	public GameObject warplane;

	[FormerlySerializedAs("planeBobySelf")]
	public GameObject warplaneBobySelf;

	[FormerlySerializedAs("planeSwingSelf")]
	public GameObject warplaneSwingSelf;

	[FormerlySerializedAs("planeBodyObj")]
	public GameObject warplaneBodyObj;

	public GameObject bulletShineLeft;

	public GameObject bulletShineRight;

	public GameObject bulletShineFront;

	public GameObject missileShineLeft;

	public GameObject bigMissileShineLeft;

	public GameObject bigMissileShineRight;

	public GameObject bigMissileSmoke;

	/// <summary>
	/// Each entry is a parent whose children are the rotating parts. A child whose name contains
	/// "fans" is driven by Revolve, and any other child by Revolve_Model.
	/// </summary>
	public List<GameObject> screwVerList = new List<GameObject>();

	public List<GameObject> screwHorList = new List<GameObject>();

	/// <summary>
	/// Starts at s_GunCount (7) slots, but findMessage swaps in the model's own array, so the real
	/// length comes from the model. The six-barrel layouts read index 6, so fewer than 7 anchors
	/// would throw there.
	/// </summary>
	public GameObject[] bulletShotArray = new GameObject[s_GunCount];

	public GameObject[] missileShotArray = new GameObject[s_MissileCount];

	public List<GameObject> planeColliderList = new List<GameObject>();

	/// <summary>
	/// A const, so the field initializers above may use it even though it is declared later.
	/// </summary>
	private const int s_GunCount = 7;

	private const int s_MissileCount = 7;

	/// <summary>
	/// Stops every rotor using the same "fans" name rule that setObjMessage used to add components,
	/// so each child finds the component type it was given.
	/// </summary>
	public void AIMessage()
	{
		for (int i = 0; i < this.screwHorList.Count; i++)
		{
			for (int j = 0; j < this.screwHorList[i].transform.childCount; j++)
			{
				if (this.screwHorList[i].transform.GetChild(j).name.Contains("fans"))
				{
					this.screwHorList[i].transform.GetChild(j).gameObject.GetComponent<Revolve>().endScrewRotate();
				}
				else
				{
					this.screwHorList[i].transform.GetChild(j).gameObject.GetComponent<Revolve_Model>().endScrewRotate();
				}
			}
		}
		for (int k = 0; k < this.screwVerList.Count; k++)
		{
			for (int l = 0; l < this.screwVerList[k].transform.childCount; l++)
			{
				if (this.screwVerList[k].transform.GetChild(l).name.Contains("fans"))
				{
					this.screwVerList[k].transform.GetChild(l).gameObject.GetComponent<Revolve>().endScrewRotate();
				}
				else
				{
					this.screwVerList[k].transform.GetChild(l).gameObject.GetComponent<Revolve_Model>().endScrewRotate();
				}
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public void findMessage()
	{
		// Assumes warplane carries a WarplaneModelUnit; every assignment below dereferences it.
		WarplaneModelUnit component = this.warplane.GetComponent<WarplaneModelUnit>();
		// Lists and arrays are reference types, so these fields now share the model's collections
		// rather than holding copies.
		this.screwHorList = component.screwHorList;
		this.screwVerList = component.screwVerList;
		this.warplaneBodyObj = component.planeBodyObj;
		this.warplaneBobySelf = component.planeBobySelf;
		this.warplaneSwingSelf = component.planeSwingSelf;
		this.bulletShineFront = component.bulletShineFront;
		this.bulletShineLeft = component.bulletShineLeft;
		this.bulletShineRight = component.bulletShineRight;
		this.missileShineLeft = component.missileShineLeft;
		this.bigMissileShineLeft = component.bigMissileShineLeft;
		this.bigMissileShineRight = component.bigMissileShineRight;
		this.bigMissileSmoke = component.bigMissileSmoke;
		this.bulletShotArray = component.bulletShotArray;
		this.missileShotArray = component.missileShotArray;
		this.planeColliderList = component.planeColliderList;
		// Runs after the copy so the flashes hidden are the model's objects, not whatever was
		// assigned in the inspector.
		this.setWeaponShotEffect();
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public void setObjMessage()
	{
		for (int i = 0; i < this.screwHorList.Count; i++)
		{
			for (int j = 0; j < this.screwHorList[i].transform.childCount; j++)
			{
				if (this.screwHorList[i].transform.GetChild(j).name.Contains("fans"))
				{
					// The local variable is unused; the purpose is the side effect of attaching
					// the spinner that startFly and AIMessage later look up.
					Revolve revolve = this.screwHorList[i].transform.GetChild(j).gameObject.AddComponent<Revolve>();
				}
				else
				{
					Revolve_Model revolve_Model = this.screwHorList[i].transform.GetChild(j).gameObject.AddComponent<Revolve_Model>();
				}
			}
		}
		for (int k = 0; k < this.screwVerList.Count; k++)
		{
			for (int l = 0; l < this.screwVerList[k].transform.childCount; l++)
			{
				if (this.screwVerList[k].transform.GetChild(l).name.Contains("fans"))
				{
					Revolve revolve = this.screwVerList[k].transform.GetChild(l).gameObject.AddComponent<Revolve>();
				}
				else
				{
					Revolve_Model revolve_Model = this.screwVerList[k].transform.GetChild(l).gameObject.AddComponent<Revolve_Model>();
				}
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Chooses anchors by array length, then by weapon type. Example: length 1 cannon takes
	/// bulletShotArray[4]. Length 1 missile takes missileShotArray[4]. Any other type alternates by
	/// shotNumber parity: shotNumber 3 is odd, so missileShotArray[2].
	/// </summary>
	public void setShotPosition(ref Vector3[] shotPosition, Armament.TYPE type, int shotNumber)
	{
		if (shotPosition.Length == 1)
		{
			if (type == Armament.TYPE.cannon)
			{
				shotPosition[0] = this.bulletShotArray[4].transform.position;
			}
			else if (type == Armament.TYPE.missile)
			{
				shotPosition[0] = this.missileShotArray[4].transform.position;
			}
			else if (shotNumber % 2 == 0)
			{
				shotPosition[0] = this.missileShotArray[1].transform.position;
			}
			else
			{
				shotPosition[0] = this.missileShotArray[2].transform.position;
			}
		}
		else if (shotPosition.Length == 2)
		{
			if (type == Armament.TYPE.cannon)
			{
				shotPosition[0] = this.bulletShotArray[1].transform.position;
				shotPosition[1] = this.bulletShotArray[2].transform.position;
			}
			else if (type == Armament.TYPE.ballisticMissile)
			{
				// Both parity branches give anchors 3 and 0, so for ballisticMissile the result
				// does not change with shotNumber.
				if (shotNumber % 2 == 0)
				{
					shotPosition[0] = this.missileShotArray[3].transform.position;
					shotPosition[1] = this.missileShotArray[0].transform.position;
				}
				else
				{
					shotPosition[0] = this.missileShotArray[3].transform.position;
					shotPosition[1] = this.missileShotArray[0].transform.position;
				}
			}
			else
			{
				// Covers missile and any other non-cannon, non-ballisticMissile type, using the
				// same pair 1 and 2 that the single-shot case alternates between.
				shotPosition[0] = this.missileShotArray[1].transform.position;
				shotPosition[1] = this.missileShotArray[2].transform.position;
			}
		}
		else if (shotPosition.Length == 4)
		{
			if (type == Armament.TYPE.cannon)
			{
				shotPosition[0] = this.bulletShotArray[0].transform.position;
				shotPosition[1] = this.bulletShotArray[1].transform.position;
				shotPosition[2] = this.bulletShotArray[2].transform.position;
				shotPosition[3] = this.bulletShotArray[3].transform.position;
			}
			else
			{
				shotPosition[0] = this.missileShotArray[0].transform.position;
				shotPosition[1] = this.missileShotArray[1].transform.position;
				shotPosition[2] = this.missileShotArray[2].transform.position;
				shotPosition[3] = this.missileShotArray[3].transform.position;
			}
		}
		else if (shotPosition.Length == 6)
		{
			if (type == Armament.TYPE.cannon)
			{
				shotPosition[0] = this.bulletShotArray[0].transform.position;
				shotPosition[1] = this.bulletShotArray[1].transform.position;
				shotPosition[2] = this.bulletShotArray[2].transform.position;
				shotPosition[3] = this.bulletShotArray[3].transform.position;
				shotPosition[4] = this.bulletShotArray[5].transform.position;
				shotPosition[5] = this.bulletShotArray[6].transform.position;
			}
			else
			{
				shotPosition[0] = this.missileShotArray[0].transform.position;
				shotPosition[1] = this.missileShotArray[1].transform.position;
				shotPosition[2] = this.missileShotArray[2].transform.position;
				shotPosition[3] = this.missileShotArray[3].transform.position;
				shotPosition[4] = this.missileShotArray[5].transform.position;
				shotPosition[5] = this.missileShotArray[6].transform.position;
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Same length-to-anchor mapping as setShotPosition, but it stores Transforms, so callers
	/// follow anchors as the plane moves. At length 2 it has no ballisticMissile case: every
	/// non-cannon type gets missile anchors 1 and 2.
	/// </summary>
	public void setShotTran(Transform[] tran, Armament.TYPE type, int shotNumber)
	{
		if (tran.Length == 1)
		{
			if (type == Armament.TYPE.cannon)
			{
				tran[0] = this.bulletShotArray[4].transform;
			}
			else if (type == Armament.TYPE.missile)
			{
				tran[0] = this.missileShotArray[4].transform;
			}
			else if (shotNumber % 2 == 0)
			{
				tran[0] = this.missileShotArray[1].transform;
			}
			else
			{
				tran[0] = this.missileShotArray[2].transform;
			}
		}
		else if (tran.Length == 2)
		{
			if (type == Armament.TYPE.cannon)
			{
				tran[0] = this.bulletShotArray[1].transform;
				tran[1] = this.bulletShotArray[2].transform;
			}
			else
			{
				tran[0] = this.missileShotArray[1].transform;
				tran[1] = this.missileShotArray[2].transform;
			}
		}
		else if (tran.Length == 4)
		{
			if (type == Armament.TYPE.cannon)
			{
				tran[0] = this.bulletShotArray[0].transform;
				tran[1] = this.bulletShotArray[1].transform;
				tran[2] = this.bulletShotArray[2].transform;
				tran[3] = this.bulletShotArray[3].transform;
			}
			else
			{
				tran[0] = this.missileShotArray[0].transform;
				tran[1] = this.missileShotArray[1].transform;
				tran[2] = this.missileShotArray[2].transform;
				tran[3] = this.missileShotArray[3].transform;
			}
		}
		else if (tran.Length == 6)
		{
			if (type == Armament.TYPE.cannon)
			{
				tran[0] = this.bulletShotArray[0].transform;
				tran[1] = this.bulletShotArray[1].transform;
				tran[2] = this.bulletShotArray[2].transform;
				tran[3] = this.bulletShotArray[3].transform;
				tran[4] = this.bulletShotArray[5].transform;
				tran[5] = this.bulletShotArray[6].transform;
			}
			else
			{
				tran[0] = this.missileShotArray[0].transform;
				tran[1] = this.missileShotArray[1].transform;
				tran[2] = this.missileShotArray[2].transform;
				tran[3] = this.missileShotArray[3].transform;
				tran[4] = this.missileShotArray[5].transform;
				tran[5] = this.missileShotArray[6].transform;
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public void setWeaponShotEffect()
	{
		// Only bulletShineLeft is tested. When it is set, the other five flash objects are
		// dereferenced too, so they must be assigned together. bigMissileSmoke is not hidden here.
		if (this.bulletShineLeft != null)
		{
			this.bulletShineLeft.gameObject.SetActive(false);
			this.bulletShineRight.gameObject.SetActive(false);
			this.bulletShineFront.gameObject.SetActive(false);
			this.missileShineLeft.gameObject.SetActive(false);
			this.bigMissileShineLeft.gameObject.SetActive(false);
			this.bigMissileShineRight.gameObject.SetActive(false);
		}
		// Unlike most methods here, this ends with FuncShowLogic rather than GameShowUpdate.
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Starts rotor spin by calling startScrewRotate on the component chosen by the "fans" name
	/// test. It relies on setObjMessage, or the prefab, having attached that component.
	/// </summary>
	public void startFly()
	{
		for (int i = 0; i < this.screwHorList.Count; i++)
		{
			for (int j = 0; j < this.screwHorList[i].transform.childCount; j++)
			{
				if (this.screwHorList[i].transform.GetChild(j).name.Contains("fans"))
				{
					this.screwHorList[i].transform.GetChild(j).gameObject.GetComponent<Revolve>().startScrewRotate();
				}
				else
				{
					this.screwHorList[i].transform.GetChild(j).gameObject.GetComponent<Revolve_Model>().startScrewRotate();
				}
			}
		}
		for (int k = 0; k < this.screwVerList.Count; k++)
		{
			for (int l = 0; l < this.screwVerList[k].transform.childCount; l++)
			{
				if (this.screwVerList[k].transform.GetChild(l).name.Contains("fans"))
				{
					this.screwVerList[k].transform.GetChild(l).gameObject.GetComponent<Revolve>().startScrewRotate();
				}
				else
				{
					this.screwVerList[k].transform.GetChild(l).gameObject.GetComponent<Revolve_Model>().startScrewRotate();
				}
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Has an empty body, so calling it changes nothing.
	/// </summary>
	public void stopShootBullet()
	{
	}
}
