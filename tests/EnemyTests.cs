/*
 * Checks the enemy pool: where and how Spawn places an enemy, health by saved level, and
 * ResetEnemy. SetAI writes the private AIEnemy field to try modes 0, 1 and 2, and AtTack is
 * checked for the spear throw and the hidden fruit.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : SceneTest
{
    [Fact]
    public void SpawnEasesAnEnemyOntoTheNextStairAndResetEmptiesThePool()
    {
        Load(("level", 12));
        EnemyControl first = Spawn();
        // The first enemy appears at (7.5, 3) with x scale -1.3. After Wait(1.05f), 63 frames, it
        // has eased to about x 5. The second enemy appears 3 to the right and 2 higher, facing the
        // other way.
        Assert.Equal(new Vector3(7.5f, 3), first.transform.position);
        Assert.Equal(-1.3f, first.transform.localScale.x);
        Assert.Equal(8, first.Health);
        Assert.Equal(8, first.maxHealth);
        Wait(1.05f);
        Assert.InRange(first.transform.position.x, 4.9f, 5.1f);
        EnemyControl second = Spawn();
        Assert.Equal(1.3f, second.transform.localScale.x);
        Assert.Equal(new Vector3(10.5f, 5), second.transform.position);
        s.listEnemy.ResetEnemy();
        // Every pooled enemy is switched off, not only the spawned ones.
        Assert.All(s.listEnemy.listEnemy, e => Assert.False(e.gameObject.activeSelf));
    }

    [Theory]
    [InlineData(3, 1)]
    [InlineData(12, 8)]
    [InlineData(76, 100)]
    public void HealthFollowsTheSavedLevel(int level, float health)
    {
        Load(("level", level));
        s.listEnemy.listEnemy[0].SetEnemy();
        Assert.Equal(health, s.listEnemy.listEnemy[0].Health);
    }

    [Fact]
    public void AWalkerTurnsBeyondTheLastStairTargetOnlyAfterItsFirstSight()
    {
        Load();
        EnemyControl enemy = Spawn();
        SetAI(enemy, 1);
        Wait(1.1f);
        // With firstCol false, the enemy at 5.9 keeps going right. Once firstCol is true, a single
        // frame turns it left at 5.9, and at 4.1 it turns back right.
        enemy.firstCol = false;
        enemy.isMoveLeft = false;
        enemy.transform.position = new Vector3(5.9f, 3);
        Engine.Run(1);
        Assert.False(enemy.isMoveLeft);
        Assert.True(enemy.transform.position.x > 5.9f);
        enemy.firstCol = true;
        Engine.Run(1);
        Assert.True(enemy.isMoveLeft);
        enemy.transform.position = new Vector3(4.1f, 3);
        Engine.Run(1);
        Assert.False(enemy.isMoveLeft);
    }

    [Fact]
    public void AJumperJumpsOnlyWhenGrounded()
    {
        Load();
        EnemyControl enemy = Spawn();
        SetAI(enemy, 2);
        // Nothing falls by velocity in this engine, so at y 20 the enemy stays airborne for 240
        // frames and never jumps. Placed on the stair at (5, 3), it is grounded and jumps with 7
        // within one frame.
        enemy.transform.position = new Vector3(7.5f, 20);
        Wait(4);
        Assert.False(enemy.isGrounded);
        Assert.Equal(0, enemy.myRigid.velocity.y);
        enemy.transform.position = new Vector3(5, 3);
        Engine.Run(1);
        Assert.True(enemy.isGrounded);
        Assert.Equal(7, enemy.myRigid.velocity.y, 3);
    }

    [Fact]
    public void ARunIsHeldWithin25AndTheNextSightTurnsAndStopsIt()
    {
        Load();
        EnemyControl enemy = Spawn();
        SetAI(enemy, 0);
        Wait(1.1f);
        Assert.True(enemy.firstCol);
        enemy.isRunning = true;
        Wait(1);
        // A forced run is held at a velocity of exactly 25. Moving the enemy to 6.6 makes the next
        // sight end the run: velocity 0, facing flipped to 1.3 and movementSpeed -80.
        Assert.Equal(25, enemy.myRigid.velocity.x);
        enemy.transform.position = new Vector3(6.6f, 3);
        Engine.Run(1);
        Assert.False(enemy.isRunning);
        Assert.Equal(0, enemy.myRigid.velocity.x);
        Assert.Equal(1.3f, enemy.transform.localScale.x);
        Assert.Equal(-80, enemy.movementSpeed);
    }

    [Fact]
    public void AttackThrowsTheSpearAtThePlayerAndHidesTheFruitForHalfASecond()
    {
        Load();
        EnemyControl enemy = Spawn();
        SetAI(enemy, 0);
        Wait(1.1f);
        enemy.AtTack();
        Assert.False(enemy.fruice.activeSelf);
        // 33 frames after the attack the fruit shows again. After one more second the spear is off
        // and back at the world origin.
        Wait(0.55f);
        Assert.True(enemy.fruice.activeSelf);
        Wait(1);
        Assert.False(enemy.spearControl.gameObject.activeSelf);
        Assert.Equal(0, enemy.spearControl.transform.position.x, 3);
        Assert.Equal(0, enemy.spearControl.transform.position.y, 3);
    }
}
