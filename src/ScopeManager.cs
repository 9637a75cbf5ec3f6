/*
 * Sets the scope object's scale from a selected scope index. The index is loaded from the "scope"
 * PlayerPrefs key at Awake and changed later by ScopeMenu through the static instance.
 */
using UnityEngine;

public class ScopeManager : MonoBehaviour
{
    public static ScopeManager instance;
    public GameObject scope;

    void Awake()
    {
        instance = this;
        // An unset key reads 0, giving scale 0.6.
        int scopeIndex = PlayerPrefs.GetInt("scope");
        UpdateScope(scopeIndex);
    }

    public void UpdateScope(int num)
    {
         // -1 gives 0.3 and each higher index adds 0.3, so 0 gives 0.6, 1 gives 0.9 and 2 gives
         // 1.2, and any other value leaves the scale unchanged.
         switch (num)
        {
            case -1:
                scope.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);              
                break;
            case 0:
                scope.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);               
                break;
            case 1:
                scope.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);               
                break;
            case 2:
                scope.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);              
                break;
        }
    }
}
