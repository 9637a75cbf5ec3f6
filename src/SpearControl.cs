using UnityEngine;

/// <summary>
/// The fruit or spear an enemy throws: Shoot sends it from the hand to the player's position, where
/// it stops and hides; SetSpear puts it back in the hand.
/// </summary>
public class SpearControl : MonoBehaviour
{
    public float speed = 10;
    bool isFlying;
    Vector3 target;
    Vector3 posSpear;
    Vector3 eulerSpear;

    void Awake()
    {
        posSpear = transform.localPosition;
        eulerSpear = transform.localEulerAngles;
    }

    void Update()
    {
        if (isFlying)
        {
            Vector3 way = target - transform.position;
            float step = speed * Time.deltaTime;
            if (way.magnitude <= step)
            {
                transform.position = target;
                isFlying = false;
                gameObject.SetActive(false);
            }
            else
            {
                transform.position = transform.position + way * (step / way.magnitude);
            }
        }
    }

    public void Shoot()
    {
        target = PlayerControl.instance.transform.position;
        isFlying = true;
    }

    public void SetSpear()
    {
        isFlying = false;
        transform.localPosition = posSpear;
        transform.localEulerAngles = eulerSpear;
        gameObject.SetActive(true);
    }
}
