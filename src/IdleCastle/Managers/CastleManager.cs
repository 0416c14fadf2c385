/*
 * Holds the castle's upgrade stage and hero slots, reached through the static Instance that Awake
 * sets. UpgradeCastle moves up one stage at a time and raises the static OnLastStage on reaching
 * the final one.
 */
using UnityEngine;

using DallaVo.IdleCastle.Views;

namespace DallaVo.IdleCastle.Managers {
  public class CastleManager : MonoBehaviour {
    public delegate void LastStageAction();
    public static event LastStageAction OnLastStage;

    public static CastleManager Instance { get; private set; }

    public int stageCount = 1;
    public Slot[] slots = new Slot[0];

    public int CurrentStage { get; private set; }

    private void Awake() {
      Instance = this;
    }

    public bool IsNextStageAvailable() {
      // With stageCount 3, stages 0 and 1 allow an upgrade and stage 2 does not. A stageCount of 1
      // or less allows none.
      return CurrentStage < stageCount - 1;
    }

    /// <summary>
    /// Moves to the next stage, raising OnLastStage when that is the last.
    /// </summary>
    public void UpgradeCastle() {
      if(IsNextStageAvailable()) {
        CurrentStage++;
        if(!IsNextStageAvailable()) {
          // This runs once, because later calls fail the outer check.
          OnLastStage?.Invoke();
        }
      }
    }

    public bool CastleHasAvailableSlots() {
      // A null hero marks a free slot, and an empty array gives false.
      return System.Array.Exists(slots, slot => slot.hero == null);
    }
  }
}
