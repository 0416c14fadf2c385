using DallaVo.IdleCastle.Managers;

namespace DallaVo.IdleCastle.Views
{
  public class SpawnHeroUpgradeButton : UpgradeButton
  {
    protected override void OnEnable()
    {
      base.OnEnable();
      // Subscribed here and removed in OnDisable so a disabled button gets no slot events.
      HeroManager.OnHasSlots += new HeroManager.HasSlotsAction(this.HandleSlots);
    }

    private void HandleSlots(bool hasSlots)
    {
      this.SetCanUseButton(hasSlots);
      this.EnableButton(hasSlots);
    }

    private void Start() => this.EnableButton(this.CheckIfSlotAvailable());

    /// <summary>
    /// Stores availability through SetCanUseButton before returning canUseButton.
    /// </summary>
    private bool CheckIfSlotAvailable()
    {
      this.SetCanUseButton(CastleManager.Instance.CastleHasAvailableSlots());
      return this.canUseButton;
    }

    public override void ButtonPressed()
    {
      base.ButtonPressed();
      // Rechecks slots after the press, since spawning may take the last free slot.
      this.EnableButton(this.CheckIfSlotAvailable());
    }

    protected override void OnDisable()
    {
      base.OnDisable();
      HeroManager.OnHasSlots -= new HeroManager.HasSlotsAction(this.HandleSlots);
    }
  }
}
