/*
 * While turn is set, Update swings this object back and forth around handRight's position on the z
 * axis, between limits chosen by PlayerControl.instance.facingLeft. It also keeps an effect
 * object, taken from the main camera, on the arrow and turned to match. TurnArchery starts the
 * swing and shows the arrow and effect, and Shot stops it and fires through arrowControl.
 * SetArchery and SetArcheryAfterHit restore the pose captured in OnEnable and reset the arrow.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ArcheryControl : MonoBehaviour
{



    public float speed;
    public float minAngle;
    public float maxAngle = 170;
    public GameObject handRight;
    [HideInInspector]
    public bool turn;
    /// <summary>
    /// Local pose captured in OnEnable and restored by SetArchery.
    /// </summary>
    Vector3 eulerArchery;
    Vector3 posiArchery;
    public GameObject archery;
    Vector3 description;
    public ArrowControl arrowControl;
    GameObject effect;
   


    void OnEnable()
    {
        eulerArchery = transform.localEulerAngles;
        posiArchery = transform.localPosition;
        if (effect == null)
        {
            // The first child of the main camera is looked up once and then reused.
            effect = Camera.main.transform.GetChild(0).gameObject;
        }

    }

    /// <summary>
    /// Keeps its value between frames, so between the two limits the swing continues in its last
    /// direction.
    /// </summary>
    bool isMoveDown;

    //Phan cung gan ArcheryControl
    void Update()
    {
        if (turn)
        {
            if (PlayerControl.instance.facingLeft)
            {
                // Facing left, z swings between 90 and 170 degrees. For example, from z=100 with
                // isMoveDown false it turns positively until 170, then negatively back to 90.
                if (transform.eulerAngles.z >= 170)
                {
                    isMoveDown = true;

                }
                else if (transform.eulerAngles.z <= 90)
                {
                    isMoveDown = false;
                }

                if (isMoveDown)
                {



                    // speed is in degrees per second, and multiplying by deltaTime keeps the sweep
                    // independent of frame rate.
                    transform.RotateAround(handRight.transform.position, new Vector3(0, 0, 1), -speed * Time.deltaTime);

                }
                else
                {
                    transform.RotateAround(handRight.transform.position, new Vector3(0, 0, 1), speed * Time.deltaTime);

                }

            }
            else
            {
                // Facing right, the swing is between 190 and 270 degrees, with the roles of the
                // signs swapped.
                if (transform.eulerAngles.z >= 270)
                {
                    isMoveDown = false;

                }
                else if (transform.eulerAngles.z <= 190)
                {
                    isMoveDown = true;
                }

                if (isMoveDown)
                {

                    transform.RotateAround(handRight.transform.position, new Vector3(0, 0, 1), speed * Time.deltaTime);

                }
                else
                {
                    transform.RotateAround(handRight.transform.position, new Vector3(0, 0, 1), -speed * Time.deltaTime);

                }
            }



            effect.transform.position = new Vector3(arrowControl.transform.position.x, arrowControl.transform.position.y, arrowControl.transform.position.z);
            // The effect's inner child takes the bow's z angle minus 180, so a bow at 135 degrees
            // gives -45.
            effect.transform.GetChild(0).GetChild(0).eulerAngles = new Vector3(0, 0, transform.eulerAngles.z - 180);

        }
        // This runs even when turn is false, so the hand keeps following the bow after a shot or a
        // reset.
        handRight.transform.eulerAngles = transform.eulerAngles;

    }

    public void TurnArchery()
    {
        StartCoroutine(delayActive());
    }

    IEnumerator delayActive()
    {
        turn = true;
        arrowControl.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        effect.SetActive(true);
        Debug.Log(" true ");
    }
    //Phan cung gan sang ban
    public void Shot()
    {
        effect.SetActive(false);
        turn = false;
        arrowControl.Shoot();
        StartCoroutine(delayActiveFalse());

    }

    /// <summary>
    /// The effect is hidden again 0.25 s after the shot, which also covers an effect switched on by
    /// a delayActive still pending from TurnArchery.
    /// </summary>
    IEnumerator delayActiveFalse()
    {

        yield return new WaitForSeconds(0.25f);
        effect.SetActive(false);
    }
    //archery 2 call
    public void SetArchery()
    {
        transform.localEulerAngles = eulerArchery;
        transform.localPosition = posiArchery;

        arrowControl.SetArrow();

    }

    //archery 3 call arrow ALTER
    public void SetArcheryAfterHit()
    {
        // Only the position is restored here, so the rotation stays where the swing left it.
        transform.localPosition = posiArchery;

        arrowControl.SetArrow();

    }
}
