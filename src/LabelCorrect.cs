/*
 * On Awake, for objects that carry a UILabel, raises small scales to a minimum chosen by device
 * checks and clears the label effect. It then stretches the x scale to the screen's width relative
 * to a 1280 by 720 layout and stores the result in startScaleX.
 */
using UnityEngine;

public class LabelCorrect : MonoBehaviour
{
    private UILabel label;
    public float startScaleX;

    private void Awake()
    {
        label = gameObject.GetComponent<UILabel>();
        if (label != null)
        {
            Vector3 localScale = transform.localScale;
            if (SO_MobileLayer.checkLabelChangeBiggest())
            {
                if (localScale.x <= 0.35f)
                {
                    localScale = new Vector3(0.35f, localScale.y, localScale.z);
                }
                if (localScale.y <= 0.35f)
                {
                    localScale = new Vector3(localScale.x, 0.35f, localScale.z);
                }
                label.effectStyle = UILabel.Effect.None;
            }
            else if (SO_MobileLayer.checkLableChangeBig())
            {
                if (localScale.x <= 0.25f)
                {
                    localScale = new Vector3(0.25f, localScale.y, localScale.z);
                }
                if (localScale.y <= 0.25f)
                {
                    localScale = new Vector3(localScale.x, 0.25f, localScale.z);
                }
                label.effectStyle = UILabel.Effect.None;
            }
            transform.localScale = localScale;
            // This is the screen width at a height of 720, which is then divided by 1280. A 1024
            // by 768 screen gives 1024 / (768 / 720) = 960, so the x scale is multiplied by 0.75.
            float scaledWidth = Screen.width / (Screen.height / 720f);
            float widthScale = scaledWidth / 1280f;
            transform.localScale = new Vector3(transform.localScale.x * widthScale, transform.localScale.y, transform.localScale.z);
            startScaleX = transform.localScale.x;
        }
        GunshipGameLogShow.Instance.GameShowUpdate();
    }
}
