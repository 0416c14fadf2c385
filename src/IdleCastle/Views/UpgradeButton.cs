using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DallaVo.IdleCastle.Views {
  /// <summary>
  /// A button that runs the upgrade the scene wires to it, while it can be used.
  /// </summary>
  public abstract class UpgradeButton : MonoBehaviour {
    public UnityEvent onUpgrade = new UnityEvent();

    protected bool canUseButton = true;

    protected void SetCanUseButton(bool canUse) {
      canUseButton = canUse;
    }

    protected void EnableButton(bool enable) {
      GetComponent<Button>().interactable = enable;
    }

    protected virtual void OnEnable() {
    }

    protected virtual void OnDisable() {
    }

    public virtual void ButtonPressed() {
      if(canUseButton) {
        onUpgrade.Invoke();
      }
    }
  }
}
