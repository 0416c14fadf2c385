/*
 * Castle upgrade button that gets disabled once no later castle stage exists, checked at Start and
 * on CastleManager's OnLastStage event.
 */
using UnityEngine;

using DallaVo.IdleCastle.Managers;

namespace DallaVo.IdleCastle.Views {
  public class CastleUpgradeButton : UpgradeButton {
    protected override void OnEnable() {
      base.OnEnable();

      CastleManager.OnLastStage += HandleLastStage;
    }

    private void Start() {
      if(!CastleManager.Instance.IsNextStageAvailable()) {
        DisableButton();
      }
    }

    private void HandleLastStage() {
      DisableButton();
    }

    private void DisableButton() {
      SetCanUseButton(false);
      EnableButton(false);
    }

    protected override void OnDisable() {
      base.OnDisable();

      // Unsubscribing stops the static event from reaching a disabled button.
      CastleManager.OnLastStage -= HandleLastStage;
    }
  }
}
