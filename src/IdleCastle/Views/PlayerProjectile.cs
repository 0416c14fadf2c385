/*
 * Adds haptic feedback to a projectile: a light vibration once at start, and a medium one after
 * the base hit handling for each damageable hit.
 */
using UnityEngine;

namespace DallaVo.IdleCastle.Views
{
  public class PlayerProjectile : Projectile
  {
    private void Start() => HapticFeedback.ImpactVibrate(HapticFeedback.ImpactStyle.Light);

    protected override void DamageableHit(IDamageable hit)
    {
      base.DamageableHit(hit);
      HapticFeedback.ImpactVibrate(HapticFeedback.ImpactStyle.Medium);
    }
  }
}
