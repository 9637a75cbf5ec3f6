using UnityEngine;

public class PlayerRender : MonoBehaviour
{
    public PlayerControl player;
}
