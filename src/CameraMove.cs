using UnityEngine;

/// <summary>
/// The main camera: widthScene is half the view's width in world units; while move is set the
/// camera moves right at its speed.
/// </summary>
public class CameraMove : MonoBehaviour
{
    public bool move;
    public float speed;
    public float widthScene;

    void Awake()
    {
        widthScene = GetComponent<Camera>().orthographicSize * Screen.width / Screen.height;
    }

    void Update()
    {
        if (move)
        {
            transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
        }
    }
}
