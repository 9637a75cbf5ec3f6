/*
 * Applies the chosen weapon to the player. It reads the weapon index "select" and the armor index
 * from PlayerPrefs, then waits 0.1 seconds. It then finds the object tagged "fruice" plus the
 * armor index, sets both sprites from the arrays at the weapon index, and sets the player's
 * damage. UpdateWeapon repeats this later for a new index and re-reads armor first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponSprite : MonoBehaviour {

    public SpriteRenderer spr;
    public PlayerControl playerControl;
    /// <summary>
    /// This array and weapon_anim_sprite are indexed by the same weapon number, so each needs an
    /// entry at every index passed in.
    /// </summary>
    public Sprite[] weapon_spr;
    public SpriteRenderer spr_weapon_anim_sprite;
    public Sprite[] weapon_anim_sprite;
    /// <summary>
    /// Chooses the tagged object that shows the attack sprite; armor 2 gives tag "fruice2".
    /// </summary>
    int armor;

	// Use this for initialization
	void Start () {
        armor = PlayerPrefs.GetInt("armor");
        Debug.Log(armor);
        spr_weapon_anim_sprite = GameObject.FindWithTag("fruice"+armor)?.GetComponent<SpriteRenderer>();
        spr = GetComponent<SpriteRenderer>();
        playerControl = GameObject.FindWithTag("Player")?.GetComponent<PlayerControl>();
        int num = PlayerPrefs.GetInt("select");
        Debug.Log(num);
        StartCoroutine(waitLoadPlayer(num));
        
    }
	
	IEnumerator waitLoadPlayer(int num) {
        yield return new WaitForSeconds(0.1f);
        if(playerControl == null)
        {
            playerControl = GameObject.FindWithTag("Player").GetComponent<PlayerControl>();
        }
        // The attack sprite object is looked up again after the wait, since a tagged object
        // missing at Start leaves the earlier reference null.
        spr_weapon_anim_sprite = GameObject.FindWithTag("fruice" + armor).GetComponent<SpriteRenderer>();
        spr.sprite = weapon_spr[num];
        spr_weapon_anim_sprite.sprite = weapon_anim_sprite[num];
        Debug.Log(spr_weapon_anim_sprite.gameObject.tag+ "num sl "+PlayerPrefs.GetInt("select"));
        Debug.Log(" da load ");
        SetDamageFromWeapon(num);

    }

    /// <summary>
    /// The player reference is resolved at once, but the sprite and damage changes run after the
    /// same 0.1-second delay used at startup.
    /// </summary>
    public void UpdateWeapon(int num) {
        if (playerControl == null)
        {
            playerControl = GameObject.FindWithTag("Player").GetComponent<PlayerControl>();
        }
        StartCoroutine(delayUpdate(num));
    }
    IEnumerator delayUpdate(int num) {
        yield return new WaitForSeconds(0.1f);
        // Armor is re-read here because it may differ from the value cached at Start, which would
        // select a different tagged object.
        armor = PlayerPrefs.GetInt("armor");
        Debug.Log(armor+"myarmornow");
        spr_weapon_anim_sprite = GameObject.FindWithTag("fruice" + armor).GetComponent<SpriteRenderer>();
        spr.sprite = weapon_spr[num];
        spr_weapon_anim_sprite.sprite = weapon_anim_sprite[num];
        SetDamageFromWeapon(num);
    }
    /// <summary>
    /// Indexes 23 and below give num + 1, so weapon 5 deals 6. Indexes 24 to 32 map to 25, 27, 30,
    /// 35, 40, 45, 50, 60 and 70. Any index above 32 leaves damageWeapon unchanged.
    /// </summary>
    public void SetDamageFromWeapon(int num) {
        if (num <= 23) {
            playerControl.damageWeapon = num + 1;
        }else if (num == 24)
        {
            playerControl.damageWeapon = 25;
        }
        else if (num == 25)
        {
            playerControl.damageWeapon = 27;
        }
        else if (num == 26)
        {
            playerControl.damageWeapon = 30;
        }
        else if (num == 27)
        {
            playerControl.damageWeapon = 35;
        }
        else if (num == 28)
        {
            playerControl.damageWeapon = 40;
        }
        else if (num == 29)
        {
            playerControl.damageWeapon = 45;
        }
        else if (num == 30)
        {
            playerControl.damageWeapon = 50;
        }
        else if (num == 31)
        {
            playerControl.damageWeapon = 60;
        }
        else if (num == 32)
        {
            playerControl.damageWeapon = 70;
        }
    }
}
