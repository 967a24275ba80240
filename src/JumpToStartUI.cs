/*
 * Start calls UI_Started.instance.init; hideFakeLoading, which Awake calls, has an empty body.
 */
using UnityEngine;

public class JumpToStartUI : MonoBehaviour
{
    private void Awake()
    {
        hideFakeLoading();
    }

    private void hideFakeLoading()
    {
    }

    private void Start()
    {
        UI_Started.instance.init();
    }
}
