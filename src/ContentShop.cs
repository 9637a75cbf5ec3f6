using UnityEngine;

/// <summary>
/// The weapon shop's paged content: page n sits n page widths to the left.
/// </summary>
public class ContentShop : MonoBehaviour
{
    public static ContentShop instance;
    public float pageWidth;

    void Awake()
    {
        instance = this;
    }

    public void MoveToPage(int page)
    {
        transform.localPosition = new Vector3(-page * pageWidth, transform.localPosition.y, transform.localPosition.z);
    }
}
