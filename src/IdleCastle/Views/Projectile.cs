/*
 * Base for projectiles: a collision goes to HitTarget and a trigger contact to DamageableHit. A
 * trigger looks for IDamageable on the other object or its parents, and the projectile destroys
 * itself whether or not one is found.
 */
using UnityEngine;

namespace DallaVo.IdleCastle.Views {
  public interface IDamageable {
    void TakeDamage(float damage);
  }

  public abstract class Projectile : MonoBehaviour {
    public float damage = 1f;

    private void OnCollisionEnter(Collision collision) {
      HitTarget(collision);
    }

    /// <summary>
    /// Destroys the projectile and deals no damage.
    /// </summary>
    protected virtual void HitTarget(Collision collision) {
      Destroy(gameObject);
    }

    private void OnTriggerEnter(Collider other) {
      IDamageable damageableTarget = other.transform.GetComponentInParent<IDamageable>();
      if (damageableTarget != null) {
        DamageableHit(damageableTarget);
      }
      Destroy(gameObject);
    }

    protected virtual void DamageableHit(IDamageable hit) {
      hit.TakeDamage(damage);
    }
  }
}
