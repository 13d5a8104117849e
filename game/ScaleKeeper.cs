/*
 * Each frame, sets a uniform scale of preScale plus the parent UIWidget width divided by 2.5. For
 * example, a width of 250 gives a scale of 300.
 */
using UnityEngine;
public class ScaleKeeper : MonoBehaviour {

    private UIWidget parentWidget;
    public float scaleFactor = 250.0f;
    public float preScale = 200.0f;

    void Start()
    {
        parentWidget = transform.parent.GetComponent<UIWidget>();
    }
    void Update()
    {
        transform.localScale = Vector3.one * preScale + Vector3.one * (parentWidget.width / 2.5f);
    }

}
