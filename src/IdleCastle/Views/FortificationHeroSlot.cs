/*
 * Slot subclass adding no members, giving fortification hero slots their own type.
 */
namespace DallaVo.IdleCastle.Views {
  public class FortificationHeroSlot : Slot {
  }
}
