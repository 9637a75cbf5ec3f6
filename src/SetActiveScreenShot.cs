/*
 * Hides its own GameObject when ActiveFalse is called, and Start and Update do nothing.
 */
using UnityEngine;

public class SetActiveScreenShot : MonoBehaviour
{
    
    public SetActiveScreenShot()
    {

    }


    public void ActiveFalse()
    {
        gameObject.SetActive(false);
    }

	void Start ()
    {
	
	}
	

	void Update ()
    {
	
	}
}
