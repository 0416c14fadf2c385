/*
 * Base for weapons that deal a given damage to a Monster.
 */
using UnityEngine;

namespace DallaVo.IdleCastle.Views {
  public abstract class Weapon : MonoBehaviour {
    public int weaponHandleType;

    public abstract void UseWeapon(float dmg, Monster monster);
  }
}
