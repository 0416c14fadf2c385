/*
 * Keeps a hero-spawn upgrade button usable only while the castle has free slots, checking at start
 * and after each press, and following HeroManager slot events while enabled.
 */
using DallaVo.IdleCastle.Managers;

namespace DallaVo.IdleCastle.Views
{
  public class SpawnHeroUpgradeButton : UpgradeButton
  {
    protected override void OnEnable()
    {
      base.OnEnable();
      HeroManager.OnHasSlots += HandleSlots;
    }

    private void HandleSlots(bool hasSlots)
    {
      SetCanUseButton(hasSlots);
      EnableButton(hasSlots);
    }

    private void Start() => EnableButton(CheckIfSlotAvailable());

    private bool CheckIfSlotAvailable()
    {
      // Sets canUseButton before it is returned, so the result reflects this fresh castle check.
      SetCanUseButton(CastleManager.Instance.CastleHasAvailableSlots());
      return canUseButton;
    }

    public override void ButtonPressed()
    {
      base.ButtonPressed();
      EnableButton(CheckIfSlotAvailable());
    }

    protected override void OnDisable()
    {
      base.OnDisable();
      HeroManager.OnHasSlots -= HandleSlots;
    }
  }
}
