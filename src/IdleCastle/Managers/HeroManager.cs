using UnityEngine;

using DallaVo.IdleCastle.Views;

namespace DallaVo.IdleCastle.Managers {
  public class HeroManager : MonoBehaviour {
    public delegate void HasSlotsAction(bool hasSlots);
    public static event HasSlotsAction OnHasSlots;

    /// <summary>
    /// Puts a new hero into a free slot of the castle, then tells whether a free slot is left.
    /// </summary>
    public void SpawnHero() {
      CastleManager castle = CastleManager.Instance;
      Slot slot = System.Array.Find(castle.slots, freeSlot => freeSlot.hero == null);
      if(slot != null) {
        slot.hero = new GameObject("Hero");
        slot.hero.transform.SetParent(slot.transform);
      }

      OnHasSlots?.Invoke(castle.CastleHasAvailableSlots());
    }
  }
}
