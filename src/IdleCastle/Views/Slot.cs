using UnityEngine;

namespace DallaVo.IdleCastle.Views {
  /// <summary>
  /// A place for one hero; hero is null while the slot is free.
  /// </summary>
  public class Slot : MonoBehaviour {
    public GameObject hero;
  }
}
