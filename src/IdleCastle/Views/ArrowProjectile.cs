/*
 * Arrow projectile that runs base hit handling, then damages the IDamageable found on the struck
 * object or its parents.
 */
using UnityEngine;

namespace DallaVo.IdleCastle.Views {
  public class ArrowProjectile : Projectile {
    protected override void HitTarget(Collision collision) {
      base.HitTarget(collision);
      IDamageable damageableTarget = collision.transform.GetComponentInParent<IDamageable>();
      if (damageableTarget != null) {
        DamageableHit(damageableTarget);
      }
    }
  }
}
