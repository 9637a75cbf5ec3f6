/*
 * Drives the bow through a freshly loaded scene. TurnArchery starts the arm's sweep, Shot sends
 * the arrow along the current aim, and SetArcheryAfterHit and SetArchery put arm and arrow back.
 * Hits on a spawned enemy are checked for damage, kill rewards and no effect on an enemy that is
 * already dead. Time moves with Wait or Engine.Run, one frame at a time, at 60 frames a second.
 */
using System;
using UnityEngine;
using Xunit;

public class BowTests : SceneTest
{
    [Fact]
    public void AimSweepsTheArmAndShowsTheEffectAtTheArrowAfterAFifthOfASecond()
    {
        Load();
        s.archery.TurnArchery();
        // Wait(0.15f) runs 9 frames and Wait(0.1f) runs 6 more. The effect must therefore appear
        // between frame 9 and frame 15, which brackets frame 12, a fifth of a second.
        Wait(0.15f);
        Assert.False(s.effect.activeSelf);
        Wait(0.1f);
        Assert.True(s.effect.activeSelf);
        float z = s.archery.transform.eulerAngles.z;
        Assert.InRange(z, 190, 222);
        Assert.Equal(z, s.archery.handRight.transform.eulerAngles.z, 3);
        // The effect's grandchild points opposite the arm, hence z - 180.
        Assert.Equal(z - 180, s.effect.transform.GetChild(0).GetChild(0).eulerAngles.z, 3);
        Assert.Equal(s.arrow.transform.position.x, s.effect.transform.position.x, 3);
        Assert.Equal(s.arrow.transform.position.y, s.effect.transform.position.y, 3);
    }

    [Theory]
    [InlineData(false, 190, 270)]
    [InlineData(true, 90, 170)]
    public void TheSweepTurnsAtItsBounds(bool facingLeft, float min, float max)
    {
        Load();
        s.player.facingLeft = facingLeft;
        // The sweep starts midway between the bounds. This test passes only if the 300 frames (5
        // seconds) reach each bound at least once.
        s.archery.transform.localEulerAngles = new Vector3(0, 0, (min + max) / 2);
        s.archery.TurnArchery();
        // The start values 360 and 0 are replaced by the first reading, since eulerAngles.z always
        // lies in 0..360.
        float low = 360, high = 0;
        for (int i = 0; i < 300; i++)
        {
            Engine.Run(1);
            low = Math.Min(low, s.archery.transform.eulerAngles.z);
            high = Math.Max(high, s.archery.transform.eulerAngles.z);
        }
        // The angle may overshoot a bound by at most 1.5 degrees, but it must reach the bound.
        Assert.InRange(low, min - 1.5f, min);
        Assert.InRange(high, max, max + 1.5f);
    }

    [Fact]
    public void AShotFliesAlongTheAimUntilItsRangeAndTheResetsPutArmAndArrowBack()
    {
        Load();
        Vector3 rest = s.arrow.transform.localPosition;
        s.archery.TurnArchery();
        Wait(0.5f);
        float z = s.archery.transform.eulerAngles.z;
        Vector3 start = s.arrow.transform.position;
        s.archery.Shot();
        Wait(0.3f);
        Assert.False(s.effect.activeSelf);
        Assert.True(s.arrow.isFlying);
        // Once shot, the arm keeps its aim exactly, with no tolerance.
        Assert.Equal(z, s.archery.transform.eulerAngles.z);
        Vector3 flown = s.arrow.transform.position - start;
        // The direction of the arrow's travel, from Atan2 of its displacement, must match the arm
        // minus 180 to one decimal place.
        Assert.Equal(z - 180, Math.Atan2(flown.y, flown.x) * 180 / Math.PI, 1);
        // 1.5 seconds after the shot, the arrow has passed its range and been switched off.
        Wait(1.2f);
        Assert.False(s.arrow.gameObject.activeSelf);
        s.archery.SetArcheryAfterHit();
        Assert.Equal(z, s.archery.transform.eulerAngles.z, 3);
        Assert.Equal(rest, s.arrow.transform.localPosition);
        Assert.False(s.arrow.isFlying);
        s.archery.SetArchery();
        // SetArchery returns the arm to 230 degrees, while SetArcheryAfterHit above keeps the aim.
        Assert.Equal(230, s.archery.transform.eulerAngles.z, 3);
    }

    /// <summary>
    /// Saves the level, spawns an enemy and gives it one second to reach its stair. It then sets
    /// the arm to 200 degrees, the aim these tests rely on to hit the enemy.
    /// </summary>
    EnemyControl EnemyInTheAim(int level)
    {
        Load(("level", level));
        EnemyControl enemy = Spawn();
        Wait(1);
        s.archery.transform.localEulerAngles = new Vector3(0, 0, 200);
        return enemy;
    }

    /// <summary>
    /// No frame runs between TurnArchery and Shot, so the shot leaves at the angle already set.
    /// </summary>
    void Fire()
    {
        s.archery.SetArcheryAfterHit();
        s.archery.TurnArchery();
        s.archery.Shot();
        Wait(0.5f);
    }

    [Fact]
    public void AHitTakesTheWeaponsDamageAndAKillPaysOutAndReturnsTheEnemy()
    {
        EnemyControl enemy = EnemyInTheAim(12);
        Fire();
        // At level 12 the enemy has 8 health, so the first weapon's hit leaves 7 and a bar of 7/8.
        Assert.Equal(7, enemy.Health);
        Assert.Equal(7f / 8, enemy.healthBar.fillAmount, 3);
        Assert.False(enemy.isDie);
        Assert.False(s.arrow.gameObject.activeSelf);
        s.weaponController.OnClickSelectWeapon(6);
        Wait(0.2f);
        // The second hit, with weapon 6, kills from 7 health.
        Fire();
        Assert.True(enemy.isDie);
        Assert.True(SoundEffectManager.instance.GetComponent<AudioSource>().isPlaying);
        Assert.True(enemy.GetComponent<Animator>().GetBool("death"));
        Assert.Equal(new Vector2(-24, 40), enemy.myRigid.velocity);
        Assert.Equal(25, s.manager._expLevel);
        Assert.Equal(4, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, s.manager.score);
        Wait(0.8f);
        Assert.False(enemy.gameObject.activeSelf);
    }

    [Fact]
    public void ADeadEnemyTakesNoDamageAndTheArrowFliesOn()
    {
        // At level 0 one hit kills. The second shot leaves health at 0 and the score at 1, and the
        // arrow keeps flying past the dead enemy.
        EnemyControl enemy = EnemyInTheAim(0);
        Fire();
        Assert.True(enemy.isDie);
        Fire();
        Assert.Equal(0, enemy.Health);
        Assert.Equal(1, s.manager.score);
        Assert.True(s.arrow.isFlying);
    }
}
