/*
 * Tests that drive a loaded game scene through the weapon and scope shops, seeding PlayerPrefs
 * with coin and ownership values via Load. Ownership is stored as one flag per item under a name
 * plus index. Each test calls the shop click handlers, waits where the effect is delayed, then
 * checks the coin balance, the ownership flags, the selection and its effect on damage, scaling
 * and buttons.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests : SceneTest
{
    /// <summary>
    /// Lists, in ascending order, each index below count whose key+index flag is at least 1. For
    /// example, "weapon3" set to 1 puts 3 in the list.
    /// </summary>
    static List<int> Owned(string key, int count) => Enumerable.Range(0, count).Where(i => PlayerPrefs.GetInt(key + i) >= 1).ToList();

    [Fact]
    public void ABoughtWeaponCostsAHundredAndIsOwnedSelectedAndShownOnItsPage()
    {
        // With 250 coins, two buys at 100 each leave 50.
        Load(("coin", 250));
        s.weaponController.OnClickBuyRandom();
        s.weaponController.OnClickBuyRandom();
        Wait(0.2f);
        int num = s.weaponController.numSelecting;
        Assert.Equal(50, PlayerPrefs.GetInt("coin"));
        // Three are owned after two buys because one weapon already counts as owned at the start,
        // as the level-30 test also shows.
        Assert.Equal(3, Owned("weapon", GameScene.Weapons).Count);
        Assert.Contains(num, Owned("weapon", GameScene.Weapons));
        Assert.Equal(num, PlayerPrefs.GetInt("select"));
        Assert.True(s.weaponController.BtnSelected[num].activeSelf);
        Assert.False(s.weaponController.BtnLock[num].activeSelf);
        Assert.Equal(num + 1, s.player.damageWeapon);
        // The shop scrolls one page per 9 weapons. For example, weapon 10 is on page 1, so x is
        // -10.
        Assert.Equal(-(num / 9) * 10, s.contentShop.transform.localPosition.x);
        // With only 50 coins left, this buy charges nothing.
        s.weaponController.OnClickBuyRandom();
        Assert.Equal(50, PlayerPrefs.GetInt("coin"));
        s.weaponController.OnClickSelectWeapon(28);
        Wait(0.2f);
        // Weapon 28 gives 40 damage, not 29, so damage follows index+1 only for some of the
        // weapons.
        Assert.Equal(40, s.player.damageWeapon);
    }

    [Theory]
    [InlineData(23, 24)]
    [InlineData(24, 25)]
    [InlineData(32, 70)]
    public void DamageFollowsTheWeaponTable(int weapon, int damage)
    {
        Load();
        GameObject.FindWithTag("sprWeapon").GetComponent<WeaponSprite>().SetDamageFromWeapon(weapon);
        Assert.Equal(damage, s.player.damageWeapon);
    }

    [Fact]
    public void BelowLevel30OnlyTheFirstSixteenWeaponsAreDrawnUntilAllAreOwned()
    {
        // 1600 coins is enough for 16 buys at 100 each.
        Load(("coin", 1600));
        for (int i = 0; i < 15; i++)
        {
            s.weaponController.OnClickBuyRandom();
        }
        // Fifteen buys plus the starting weapon fill indices 0 to 15 exactly.
        Assert.Equal(Enumerable.Range(0, 16), Owned("weapon", GameScene.Weapons));
        s.weaponController.OnClickBuyRandom();
        // Only once those sixteen are all owned does a draw reach the next range.
        Assert.InRange(Owned("weapon", GameScene.Weapons).Last(), 16, 20);
    }

    [Fact]
    public void AWeaponSpriteStartedBeforeThePlayerAndItsAttackSpriteFindsThemAfterItsWait()
    {
        Load();
        WeaponSprite scene = GameObject.FindWithTag("sprWeapon").GetComponent<WeaponSprite>();
        GameObject fruice = GameObject.FindWithTag("fruice0");
        // The player and the attack sprite are untagged during the late sprite's first frame, so
        // they can't be found until after its wait.
        s.player.gameObject.tag = fruice.tag = "Untagged";
        WeaponSprite late = new GameObject("LateWeapon", typeof(SpriteRenderer)).AddComponent<WeaponSprite>();
        late.weapon_spr = scene.weapon_spr;
        late.weapon_anim_sprite = scene.weapon_anim_sprite;
        Engine.Run(1);
        s.player.gameObject.tag = "Player";
        fruice.tag = "fruice0";
        // Damage is zeroed so that the asserted 1 can only come from the late sprite's delayed
        // lookup.
        s.player.damageWeapon = 0;
        Wait(0.2f);
        Assert.Same(scene.weapon_spr[0], late.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(late.spr_weapon_anim_sprite, fruice.GetComponent<SpriteRenderer>());
        Assert.Equal(1, s.player.damageWeapon);
    }

    [Fact]
    public void NothingIsBoughtOnceTwentyFourWeaponsAreOwned()
    {
        Load(Enumerable.Range(0, 24).Select(i => ("weapon" + i, 1)).Append(("coin", 500)).ToArray());
        s.weaponController.OnClickBuyRandom();
        Assert.Equal(500, PlayerPrefs.GetInt("coin"));
        Assert.Equal(24, Owned("weapon", GameScene.Weapons).Count);
    }

    [Fact]
    public void ABoughtScopeCostsTwentyAndIsOwnedSelectedAndScaled()
    {
        // One scope at 20 leaves 5 coins.
        Load(("coin", 25));
        s.scopeMenu.BtnBuyRandomScope();
        int size = PlayerPrefs.GetInt("scope");
        Assert.Equal(5, PlayerPrefs.GetInt("coin"));
        Assert.Equal(new List<int> { size }, Owned("scope", 3));
        Assert.True(s.scopeMenu.btnSelected[size].activeSelf);
        Assert.False(s.scopeMenu.btnBuy[size].activeSelf);
        // The scale grows by 0.3 per size step. For example, size 2 gives 0.6 + 0.6 = 1.2.
        Assert.Equal(0.6f + 0.3f * size, s.scopeManager.scope.transform.localScale.x, 3);
        s.scopeMenu.BtnSelectScope(2);
        Assert.Equal(1.2f, s.scopeManager.scope.transform.localScale.x);
        // Deselecting the scope shrinks it to 0.3 and stores -1 as the selected scope.
        s.scopeMenu.BtnSelected();
        Assert.Equal(0.3f, s.scopeManager.scope.transform.localScale.x);
        Assert.Equal(-1, PlayerPrefs.GetInt("scope"));
    }

    [Theory]
    [InlineData(19, 0)]
    [InlineData(100, 3)]
    public void TheScopeShopChargesNothingWithTooFewCoinsOrAllSizesOwned(int coin, int owned)
    {
        Load(Enumerable.Range(0, owned).Select(i => ("scope" + i, 1)).Append(("coin", coin)).ToArray());
        s.scopeMenu.BtnBuyRandomScope();
        Assert.Equal(coin, PlayerPrefs.GetInt("coin"));
        Assert.Equal(owned, Owned("scope", 3).Count);
    }
}
