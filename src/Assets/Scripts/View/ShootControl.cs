using UnityEngine;

/// <summary>
/// Keeps current's height at the ratio to parent's height it had at Start; for example, 50 of 200
/// stays a quarter.
/// </summary>
public class ShootControl : MonoBehaviour {

    public RectTransform current;
    public RectTransform parent;

    private float coeff;
    void Start()
    {
        coeff = current.sizeDelta.y / parent.sizeDelta.y;
    }
    // Update is called once per frame
    void Update()
    {
        current.sizeDelta = new Vector2(current.sizeDelta.x, parent.sizeDelta.y * coeff);
    }
}
