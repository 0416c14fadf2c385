/*
 * Melee Weapon variant whose UseWeapon override branches on the inherited weaponHandleType.
 */
namespace DallaVo.IdleCastle.Views {
  public class MeleeWeapon : Weapon {
    public override void UseWeapon(float dmg, Monster monster) {
      switch (weaponHandleType) {

        default:
          break;
      }
    }
  }
}
