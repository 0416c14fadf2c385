using UnityEngine;

namespace DallaVo.IdleCastle.Views {
  public class Monster : MonoBehaviour, IDamageable {
    public float health = 10f;

    /// <summary>
    /// The monster is destroyed when its health reaches zero.
    /// </summary>
    public void TakeDamage(float damage) {
      health -= damage;
      if (health <= 0f) {
        Destroy(gameObject);
      }
    }
  }
}
