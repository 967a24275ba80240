/*
 * Builds a 3D grid of true/false flags that marks which sample points lie inside an area enclosed
 * by wall objects, then writes the grid and its layout to text files. boundsInit sorts the child
 * objects into walls, carve-out volumes and a center, sizes the grid from the wall positions, and
 * arms Update. Update fills the grid through setBounds, one height-and-length row per frame in the
 * default mode. After the last row it calls setMiddleBounds to clear cells inside the carve-out
 * volumes, then fileRepository to save. Cell [i, j, k] maps to a world point through center,
 * height, length, width and scale, which every method shares.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class BorderToolEasy : MonoBehaviour
{
	/// <summary>
	/// Walls are child objects whose names contain "out", checked case-sensitively. Each wall's
	/// local x axis is used as its normal, and names containing height, width or length also pick
	/// the walls that size the grid.
	/// </summary>
	public List<GameObject> outBoundsList = new List<GameObject>();

	/// <summary>
	/// Carve-out volumes are child objects whose names contain "in" but not "out"; setMiddleBounds
	/// clears every grid point inside one to false.
	/// </summary>
	public List<GameObject> inBoundsList = new List<GameObject>();

	public GameObject mapParent;

	/// <summary>
	/// World extent along y; setLengthWidthHeigth overwrites the inspector value, as it does for
	/// length (x) and width (z).
	/// </summary>
	public int height = 60;

	public int length = 600;

	public int width = 600;

	/// <summary>
	/// Spacing between grid points in world units. Each axis has extent/scale + 1 points with
	/// integer division, e.g. 600/10 + 1 = 61.
	/// </summary>
	public int scale = 10;

	public GameObject center;

	/// <summary>
	/// Indexed [height, length, width], that is [y, x, z]; true means the point is on the center's
	/// side of every wall and outside every carve-out volume.
	/// </summary>
	public bool[,,] boundsFlag;

	public GameObject trueObj;

	public GameObject falseObj;

	private bool initCube;

	private bool isSetBoundsStart;

	/// <summary>
	/// Linear index of the next row in per-frame mode: heightIndex * (length/scale + 1) +
	/// lengthIndex.
	/// </summary>
	private int setBoundsCount;

	private bool isSperate = true;

	/// <summary>
	/// Must run before Update does any work, since it allocates boundsFlag before setting
	/// isSetBoundsStart. A name containing both "out" and "in" goes to the wall list, because "out"
	/// is tested first.
	/// </summary>
	public void boundsInit()
	{
		for (int i = 0; i < base.transform.childCount; i++)
		{
			if (base.transform.GetChild(i).name.Contains("out"))
			{
				outBoundsList.Add(base.transform.GetChild(i).gameObject);
			}
			else if (base.transform.GetChild(i).name.Contains("in"))
			{
				inBoundsList.Add(base.transform.GetChild(i).gameObject);
			}
			else if (base.transform.GetChild(i).name.ToLower().Contains("center"))
			{
				center = base.transform.GetChild(i).gameObject;
			}
		}
		setLengthWidthHeigth();
		// One extra slot per axis keeps both end points, e.g. height 60 with scale 10 gives 7
		// layers.
		boundsFlag = new bool[height / scale + 1, length / scale + 1, width / scale + 1];
		isSetBoundsStart = true;
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public bool checkIndexRight(int index, int length)
	{
		return index >= 0 && index < length;
	}

	/// <summary>
	/// Spawns a marker at a true cell once for each of its six neighbours that is false or off the
	/// grid. A cell can therefore get up to six overlapping markers, while a cell surrounded by
	/// true cells gets none.
	/// </summary>
	public void packBounds()
	{
		trueObj.transform.localScale = new Vector3(scale, scale, scale);
		for (int i = 0; i <= height / scale; i++)
		{
			for (int j = 0; j <= length / scale; j++)
			{
				for (int k = 0; k <= width / scale; k++)
				{
					if (checkIndexRight(i + 1, height / scale + 1))
					{
						if (boundsFlag[i, j, k] && !boundsFlag[i + 1, j, k])
						{
							UnityEngine.Object.Instantiate(trueObj).transform.position = getThisIndexRightPosition(i, j, k);
						}
					}
					else if (boundsFlag[i, j, k])
					{
						UnityEngine.Object.Instantiate(trueObj).transform.position = getThisIndexRightPosition(i, j, k);
					}
					if (checkIndexRight(i - 1, height / scale + 1))
					{
						if (boundsFlag[i, j, k] && !boundsFlag[i - 1, j, k])
						{
							UnityEngine.Object.Instantiate(trueObj).transform.position = getThisIndexRightPosition(i, j, k);
						}
					}
					else if (boundsFlag[i, j, k])
					{
						UnityEngine.Object.Instantiate(trueObj).transform.position = getThisIndexRightPosition(i, j, k);
					}
					if (checkIndexRight(j + 1, length / scale + 1))
					{
						if (boundsFlag[i, j, k] && !boundsFlag[i, j + 1, k])
						{
							UnityEngine.Object.Instantiate(trueObj).transform.position = getThisIndexRightPosition(i, j, k);
						}
					}
					else if (boundsFlag[i, j, k])
					{
						UnityEngine.Object.Instantiate(trueObj).transform.position = getThisIndexRightPosition(i, j, k);
					}
					if (checkIndexRight(j - 1, length / scale + 1))
					{
						if (boundsFlag[i, j, k] && !boundsFlag[i, j - 1, k])
						{
							UnityEngine.Object.Instantiate(trueObj).transform.position = getThisIndexRightPosition(i, j, k);
						}
					}
					else if (boundsFlag[i, j, k])
					{
						UnityEngine.Object.Instantiate(trueObj).transform.position = getThisIndexRightPosition(i, j, k);
					}
					if (checkIndexRight(k + 1, width / scale + 1))
					{
						if (boundsFlag[i, j, k] && !boundsFlag[i, j, k + 1])
						{
							UnityEngine.Object.Instantiate(trueObj).transform.position = getThisIndexRightPosition(i, j, k);
						}
					}
					else if (boundsFlag[i, j, k])
					{
						UnityEngine.Object.Instantiate(trueObj).transform.position = getThisIndexRightPosition(i, j, k);
					}
					if (checkIndexRight(k - 1, width / scale + 1))
					{
						if (boundsFlag[i, j, k] && !boundsFlag[i, j, k - 1])
						{
							UnityEngine.Object.Instantiate(trueObj).transform.position = getThisIndexRightPosition(i, j, k);
						}
					}
					else if (boundsFlag[i, j, k])
					{
						UnityEngine.Object.Instantiate(trueObj).transform.position = getThisIndexRightPosition(i, j, k);
					}
				}
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// File names use the parent object's name, so this object needs a parent.
	/// </summary>
	public void fileRepository()
	{
		repositoryBoundsMessage();
		reponsitoryConfigMessage();
		repositoryMapMessage();
		print(base.transform.parent.name + " is storage over!");
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// i steps along y, j along x and k along z. E.g. length 600, center x 5, scale 10 and j 3 give
	/// x = -300 + 5 + 30 = -265.
	/// </summary>
	public Vector3 getThisIndexRightPosition(int i, int j, int k)
	{
		return new Vector3(-length / 2 + center.transform.position.x + scale * j, -height / 2 + center.transform.position.y + scale * i, -width / 2 + center.transform.position.z + scale * k);
	}

	/// <summary>
	/// Arguments are in x, y, z index order, unlike boundsFlag. The point's offset from the volume
	/// is rotated into the volume's axes, ignoring scale, and compared with half its localScale, so
	/// the volume is tested as a rotated box whose faces count as inside.
	/// </summary>
	public bool isInBoundsList(int x, int y, int z, GameObject inBounds)
	{
		Vector3 position = inBounds.transform.position;
		Vector3 offset = inBounds.transform.InverseTransformDirection(new Vector3(-length / 2 + center.transform.position.x + scale * x, -height / 2 + center.transform.position.y + scale * y, -width / 2 + center.transform.position.z + scale * z) - position);
		if (Mathf.Abs(offset.x) <= inBounds.transform.localScale.x / 2f && Mathf.Abs(offset.y) <= inBounds.transform.localScale.y / 2f && Mathf.Abs(offset.z) <= inBounds.transform.localScale.z / 2f)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Prints only when a new height layer begins. With 61 rows per layer, count 61 gives 61/61 = 1
	/// against 60/61 = 0 and prints layer 1; count 0 compares 0 with -1/61, which truncates to 0,
	/// and prints nothing.
	/// </summary>
	public void printSetBoundsProgress()
	{
		if (setBoundsCount / (length / scale + 1) > (setBoundsCount - 1) / (length / scale + 1))
		{
			print(base.transform.parent.name + " : allCount " + (height / scale + 1) + " nowCount " + setBoundsCount / (length / scale + 1));
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// A point is inside when, for every wall, its local x has the same sign as the center's local
	/// x in that wall's space; a zero product also keeps it inside. With no walls, every point is
	/// inside.
	/// </summary>
	public void setBounds()
	{
		if (isSperate)
		{
			// E.g. with 61 rows per layer, count 130 gives heightIndex 2 and lengthIndex 8; the
			// two outer loops each run once.
			int heightIndex = setBoundsCount / (length / scale + 1);
			int lengthIndex = setBoundsCount % (length / scale + 1);
			for (int i = heightIndex; i < heightIndex + 1; i++)
			{
				for (int j = lengthIndex; j < lengthIndex + 1; j++)
				{
					for (int k = 0; k <= width / scale; k++)
					{
						Vector3 point = new Vector3(-length / 2 + center.transform.position.x + scale * j, -height / 2 + center.transform.position.y + scale * i, -width / 2 + center.transform.position.z + scale * k);
						bool isInside = true;
						for (int l = 0; l < outBoundsList.Count; l++)
						{
							Vector3 localPoint = outBoundsList[l].transform.InverseTransformPoint(point);
							Vector3 localCenter = outBoundsList[l].transform.InverseTransformPoint(center.transform.position);
							// Local x within ±0.1 is snapped to zero, so a point or center lying
							// on a wall plane gives a zero product and stays inside. The whole
							// vector is zeroed, but only x is read.
							if (localPoint.x <= 0.1f && localPoint.x >= -0.1f)
							{
								localPoint = new Vector3(0f, 0f, 0f);
							}
							if (localCenter.x <= 0.1f && localCenter.x >= -0.1f)
							{
								localCenter = new Vector3(0f, 0f, 0f);
							}
							if (localCenter.x * localPoint.x < 0f)
							{
								isInside = false;
							}
						}
						boundsFlag[i, j, k] = isInside;
					}
				}
			}
		}
		else
		{
			// Single-frame mode uses the same side test over the whole grid, without the ±0.1
			// snapping.
			for (int m = 0; m <= height / scale; m++)
			{
				for (int n = 0; n <= length / scale; n++)
				{
					for (int k = 0; k <= width / scale; k++)
					{
						Vector3 point = new Vector3(-length / 2 + center.transform.position.x + scale * n, -height / 2 + center.transform.position.y + scale * m, -width / 2 + center.transform.position.z + scale * k);
						bool isInside = true;
						for (int l = 0; l < outBoundsList.Count; l++)
						{
							Vector3 localPoint = outBoundsList[l].transform.InverseTransformPoint(point);
							if (outBoundsList[l].transform.InverseTransformPoint(center.transform.position).x * localPoint.x < 0f)
							{
								isInside = false;
							}
						}
						boundsFlag[m, n, k] = isInside;
					}
				}
			}
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	/// <summary>
	/// Each axis needs at least two walls whose names contain its keyword; the first match and the
	/// last later match form the pair. The pair moves center to its midpoint and sets the extent to
	/// the gap rounded down to tens plus 60, e.g. gap 543 gives (54 + 6) * 10 = 600. The fixed 10
	/// does not depend on scale.
	/// </summary>
	public void setLengthWidthHeigth()
	{
		Transform firstWall = null;
		Transform lastWall = null;
		for (int i = 0; i < outBoundsList.Count; i++)
		{
			if (outBoundsList[i].name.ToLower().Contains("height"))
			{
				if (firstWall == null)
				{
					firstWall = outBoundsList[i].transform;
				}
				else
				{
					lastWall = outBoundsList[i].transform;
				}
			}
		}
		float gap = firstWall.transform.position.y - lastWall.transform.position.y;
		center.transform.position = new Vector3(center.transform.position.x, lastWall.transform.position.y + gap / 2f, center.transform.position.z);
		height = ((int)(Mathf.Abs(gap) / 10f) + 6) * 10;
		firstWall = null;
		lastWall = null;
		for (int j = 0; j < outBoundsList.Count; j++)
		{
			if (outBoundsList[j].name.ToLower().Contains("width"))
			{
				if (firstWall == null)
				{
					firstWall = outBoundsList[j].transform;
				}
				else
				{
					lastWall = outBoundsList[j].transform;
				}
			}
		}
		gap = firstWall.transform.position.z - lastWall.transform.position.z;
		center.transform.position = new Vector3(center.transform.position.x, center.transform.position.y, lastWall.transform.position.z + gap / 2f);
		width = ((int)(Mathf.Abs(gap) / 10f) + 6) * 10;
		firstWall = null;
		lastWall = null;
		for (int k = 0; k < outBoundsList.Count; k++)
		{
			if (outBoundsList[k].name.ToLower().Contains("length"))
			{
				if (firstWall == null)
				{
					firstWall = outBoundsList[k].transform;
				}
				else
				{
					lastWall = outBoundsList[k].transform;
				}
			}
		}
		gap = firstWall.transform.position.x - lastWall.transform.position.x;
		center.transform.position = new Vector3(lastWall.transform.position.x + gap / 2f, center.transform.position.y, center.transform.position.z);
		length = ((int)(Mathf.Abs(gap) / 10f) + 6) * 10;
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Must run after every setBounds pass, or those passes would overwrite the cleared cells.
	/// Around each volume's cell it searches offsets 0..reach in both directions on each axis and
	/// clears on-grid cells that isInBoundsList puts inside.
	/// </summary>
	public void setMiddleBounds()
	{
		for (int i = 0; i < inBoundsList.Count; i++)
		{
			Vector3 position = inBoundsList[i].transform.position;
			Vector3 localScale = inBoundsList[i].transform.localScale;
			int heightIndex = (int)((height / 2 + position.y - center.transform.position.y) / scale);
			int lengthIndex = (int)((length / 2 + position.x - center.transform.position.x) / scale);
			int widthIndex = (int)((width / 2 + position.z - center.transform.position.z) / scale);
			// Half size in cells plus one; the largest of the three plus two is the reach. E.g.
			// localScale (40, 20, 80) with scale 10 gives 3, 2 and 5, so reach is 7.
			int halfHeightCells = (int)(localScale.y / 2f / scale) + 1;
			int halfLengthCells = (int)(localScale.x / 2f / scale) + 1;
			int halfWidthCells = (int)(localScale.z / 2f / scale) + 1;
			int reach = 0;
			if (halfHeightCells > reach)
			{
				reach = halfHeightCells;
			}
			if (halfLengthCells > reach)
			{
				reach = halfLengthCells;
			}
			if (halfWidthCells > reach)
			{
				reach = halfWidthCells;
			}
			reach += 2;
			for (int j = 0; j <= reach; j++)
			{
				for (int k = 0; k <= reach; k++)
				{
					for (int l = 0; l <= reach; l++)
					{
						if (checkIndexRight(heightIndex + j, height / scale + 1) && checkIndexRight(lengthIndex + k, length / scale + 1) && checkIndexRight(widthIndex + l, width / scale + 1) && isInBoundsList(lengthIndex + k, heightIndex + j, widthIndex + l, inBoundsList[i]))
						{
							boundsFlag[heightIndex + j, lengthIndex + k, widthIndex + l] = false;
						}
						if (checkIndexRight(heightIndex + j, height / scale + 1) && checkIndexRight(lengthIndex + k, length / scale + 1) && checkIndexRight(widthIndex - l, width / scale + 1) && isInBoundsList(lengthIndex + k, heightIndex + j, widthIndex - l, inBoundsList[i]))
						{
							boundsFlag[heightIndex + j, lengthIndex + k, widthIndex - l] = false;
						}
						if (checkIndexRight(heightIndex + j, height / scale + 1) && checkIndexRight(lengthIndex - k, length / scale + 1) && checkIndexRight(widthIndex - l, width / scale + 1) && isInBoundsList(lengthIndex - k, heightIndex + j, widthIndex - l, inBoundsList[i]))
						{
							boundsFlag[heightIndex + j, lengthIndex - k, widthIndex - l] = false;
						}
						if (checkIndexRight(heightIndex + j, height / scale + 1) && checkIndexRight(lengthIndex - k, length / scale + 1) && checkIndexRight(widthIndex + l, width / scale + 1) && isInBoundsList(lengthIndex - k, heightIndex + j, widthIndex + l, inBoundsList[i]))
						{
							boundsFlag[heightIndex + j, lengthIndex - k, widthIndex + l] = false;
						}
						if (checkIndexRight(heightIndex - j, height / scale + 1) && checkIndexRight(lengthIndex - k, length / scale + 1) && checkIndexRight(widthIndex - l, width / scale + 1) && isInBoundsList(lengthIndex - k, heightIndex - j, widthIndex - l, inBoundsList[i]))
						{
							boundsFlag[heightIndex - j, lengthIndex - k, widthIndex - l] = false;
						}
						if (checkIndexRight(heightIndex - j, height / scale + 1) && checkIndexRight(lengthIndex - k, length / scale + 1) && checkIndexRight(widthIndex + l, width / scale + 1) && isInBoundsList(lengthIndex - k, heightIndex - j, widthIndex + l, inBoundsList[i]))
						{
							boundsFlag[heightIndex - j, lengthIndex - k, widthIndex + l] = false;
						}
						if (checkIndexRight(heightIndex - j, height / scale + 1) && checkIndexRight(lengthIndex + k, length / scale + 1) && checkIndexRight(widthIndex - l, width / scale + 1) && isInBoundsList(lengthIndex + k, heightIndex - j, widthIndex - l, inBoundsList[i]))
						{
							boundsFlag[heightIndex - j, lengthIndex + k, widthIndex - l] = false;
						}
						if (checkIndexRight(heightIndex - j, height / scale + 1) && checkIndexRight(lengthIndex + k, length / scale + 1) && checkIndexRight(widthIndex + l, width / scale + 1) && isInBoundsList(lengthIndex + k, heightIndex - j, widthIndex + l, inBoundsList[i]))
						{
							boundsFlag[heightIndex - j, lengthIndex + k, widthIndex + l] = false;
						}
					}
				}
			}
		}
		// Markers for true cells are spawned only when initCube is set, grouped under trueParent
		// and named by their indices.
		if (!initCube)
		{
			GunshipGameLogShow.Instance.FuncShowLogic();
			return;
		}
		GameObject trueParent = new GameObject("trueParent");
		trueObj.transform.localScale = new Vector3(scale, scale, scale);
		for (int m = 0; m <= height / scale; m++)
		{
			for (int n = 0; n <= length / scale; n++)
			{
				for (int k = 0; k <= width / scale; k++)
				{
					if (boundsFlag[m, n, k])
					{
						GameObject marker = UnityEngine.Object.Instantiate(trueObj) as GameObject;
						marker.transform.position = getThisIndexRightPosition(m, n, k);
						marker.name = m + "_" + n + "_" + k + "true";
						marker.transform.parent = trueParent.transform;
					}
				}
			}
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	/// <summary>
	/// Run-length encodes the grid with k varying fastest. Runs alternate in value, starting with
	/// the value of cell [0, 0, 0], and only their lengths are written, e.g. true, true, false,
	/// false, false, true gives 2, 3, 1.
	/// </summary>
	public void repositoryBoundsMessage()
	{
		StreamWriter streamWriter = File.CreateText(GlobalDefineData.BOUNDS_STORAGE_PATH + base.transform.parent.name + "_bounds.txt");
		string encoded = string.Empty;
		bool runValue = boundsFlag[0, 0, 0];
		int runLength = 0;
		for (int i = 0; i <= height / scale; i++)
		{
			for (int j = 0; j <= length / scale; j++)
			{
				for (int k = 0; k <= width / scale; k++)
				{
					if (runValue == boundsFlag[i, j, k])
					{
						runLength++;
						continue;
					}
					encoded = string.Concat(encoded, runLength, GlobalDefineData.VERTICAL_SPERTATE_STR);
					runLength = 1;
					runValue = boundsFlag[i, j, k];
				}
			}
		}
		// The last run is never closed inside the loop, so it is appended here without a trailing
		// separator.
		encoded += runLength;
		streamWriter.Write(encoded);
		streamWriter.Close();
		GunshipGameLogShow.Instance.FuncShowLogic();
	}

	public void reponsitoryConfigMessage()
	{
		StreamWriter streamWriter = File.CreateText(GlobalDefineData.BOUNDS_STORAGE_PATH + base.transform.parent.name + "_config.txt");
		// Center in Vector3's string form, then height, length, width and scale; these give the
		// grid on which the bounds file's runs are laid out.
		string value = center.transform.position + GlobalDefineData.VERTICAL_SPERTATE_STR + height + GlobalDefineData.VERTICAL_SPERTATE_STR + length + GlobalDefineData.VERTICAL_SPERTATE_STR + width + GlobalDefineData.VERTICAL_SPERTATE_STR + scale;
		streamWriter.Write(value);
		streamWriter.Close();
		GunshipGameLogShow.Instance.GameShowUpdate();
	}

	public void repositoryMapMessage()
	{
	}

	/// <summary>
	/// Per-frame mode runs one row per frame, e.g. 7 * 61 = 427 frames. After the last row it
	/// clears the flag, so the carve-out and save steps run only once.
	/// </summary>
	private void Update()
	{
		if (isSperate)
		{
			if (isSetBoundsStart)
			{
				setBounds();
				// Called before the increment, so the printed layer is the one this frame's row
				// belongs to.
				printSetBoundsProgress();
				setBoundsCount++;
				if (setBoundsCount >= (height / scale + 1) * (length / scale + 1))
				{
					isSetBoundsStart = false;
					setMiddleBounds();
					fileRepository();
				}
			}
		}
		else if (isSetBoundsStart)
		{
			setBounds();
			isSetBoundsStart = false;
			setMiddleBounds();
			fileRepository();
		}
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
}
