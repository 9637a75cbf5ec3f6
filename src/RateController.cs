using UnityEngine;

public class RateController : MonoSingleton<RateController>
{
    public GameObject rateDialog;

    public void Show()
    {
        rateDialog.SetActive(true);
    }
}
