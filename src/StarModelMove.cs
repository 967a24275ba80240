using UnityEngine;

/// <summary>
/// The mark of the upgrade screen's star models that shows the next level to earn: start(level)
/// moves it onto star model number level of its UpgradeStartUnit (the first unlit one), or hides
/// it when all stars are lit.
/// </summary>
public class StarModelMove : MonoBehaviour
{
    public float moveTime = 0.3f;

    private Vector3 startPos;
    private Vector3 endPos;
    private float moveStartTime = -1f;

    public void start(int level)
    {
        UpgradeStartUnit unit = transform.parent.GetComponent<UpgradeStartUnit>();
        if (level >= unit.starModel.Length)
        {
            NGUITools.SetActive(gameObject, false);
            return;
        }
        NGUITools.SetActive(gameObject, true);
        startPos = transform.position;
        endPos = unit.starModel[level].transform.position;
        moveStartTime = Time.time;
    }

    void Update()
    {
        if (moveStartTime < 0f)
        {
            return;
        }
        float pro = Mathf.Min(1f, (Time.time - moveStartTime) / moveTime);
        transform.position = Vector3.Lerp(startPos, endPos, pro);
        if (pro >= 1f)
        {
            moveStartTime = -1f;
        }
    }
}
