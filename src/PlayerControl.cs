using UnityEngine;

/// <summary>
/// The player: which way it faces and the damage of the selected weapon, which WeaponSprite sets
/// and the arrow takes off an enemy's health.
/// </summary>
public class PlayerControl : MonoBehaviour
{
    public static PlayerControl instance;
    public bool facingLeft;
    public int damageWeapon;

    void Awake()
    {
        instance = this;
    }
}
