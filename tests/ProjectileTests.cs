/*
 * Checks that a projectile takes its damage off the monster it hits and is destroyed after any
 * collision, and that the player's projectile also vibrates. Each test builds projectiles through
 * Fire and drives collisions by sending engine messages directly.
 */
using DallaVo.IdleCastle.Views;
using UnityEngine;
using Xunit;

public class ProjectileTests
{
    /// <summary>
    /// xUnit builds a new instance of the test class for each test, so each test gets a fresh
    /// monster.
    /// </summary>
    private readonly Monster monster = new GameObject("Monster").AddComponent<Monster>();

    private T Fire<T>(float damage) where T : Projectile, new()
    {
        T projectile = new GameObject("Projectile").AddComponent<T>();
        projectile.damage = damage;
        return projectile;
    }

    [Fact]
    public void ArrowDamagesTheMonsterThroughItsChild()
    {
        monster.health = 5f;
        GameObject body = new GameObject("Body");
        body.transform.SetParent(monster.transform);

        ArrowProjectile arrow = Fire<ArrowProjectile>(3f);
        // The hit lands on a child of the monster, yet 5 minus 3 still leaves the monster at 2.
        arrow.gameObject.SendMessage("OnCollisionEnter", new Collision(body.transform));
        Assert.Equal(2f, monster.health);
        Assert.True(arrow == null);

        ArrowProjectile missed = Fire<ArrowProjectile>(3f);
        missed.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Wall").transform));
        Assert.True(missed == null);
        Assert.Equal(2f, monster.health);

        // A third hit takes health from 2 to -1, and the monster is then expected to be gone.
        Fire<ArrowProjectile>(3f).gameObject.SendMessage("OnCollisionEnter", new Collision(body.transform));
        Assert.True(monster == null);
    }

    [Fact]
    public void PlayerProjectileVibratesOnStartAndOnAHit()
    {
        monster.health = 5f;
        Collider monsterCollider = monster.gameObject.AddComponent<Collider>();
        PlayerProjectile projectile = Fire<PlayerProjectile>(2f);
        // The light vibration is expected in the first frame's log.
        Assert.Contains("Vibration: Light", Support.Log(MonoBehaviour.PlayFrame));

        string log = Support.Log(() => projectile.gameObject.SendMessage("OnTriggerEnter", monsterCollider));
        Assert.Equal(3f, monster.health);
        Assert.Contains("Vibration: Medium", log);
        Assert.True(projectile == null);
    }
}
