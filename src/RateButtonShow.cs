/*
 * Clicking the attached Button opens the RateController singleton's prompt, then resets the saved
 * "Count" preference to zero.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class RateButtonShow:MonoBehaviour
{
    void Start()
    {
        // RequireComponent keeps a Button on this object, so this lookup finds one.
        Button button = gameObject.GetComponent<Button>();
        button.onClick.AddListener(ShowRateButton);
    }
    public void ShowRateButton()
    {
        MonoSingleton<RateController>.Instance.Show();
        PlayerPrefs.SetInt("Count",0);
    }
}
