using UnityEngine;
using UnityEngine.UI;

public class FillterPanel : MonoBehaviour
{
    public static FillterPanel instance;
    private Image image;

    void Awake()
    {
        instance = this;
        image = GetComponent<Image>();
    }

    public void RandomColorFillterPanel()
    {
        image.color = new Color(Random.value, Random.value, Random.value, image.color.a);
    }
}
