using DallaVo.IdleCastle.Managers;
using DallaVo.IdleCastle.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class CastleTests
{
    /// <summary>
    /// Each test gets a fresh castle.
    /// </summary>
    private readonly CastleManager castle = new GameObject("Castle").AddComponent<CastleManager>();

    private static Button AddButton<T>(UnityAction upgrade, out T button) where T : UpgradeButton, new()
    {
        GameObject buttonObject = new GameObject("Button");
        Button uiButton = buttonObject.AddComponent<Button>();
        button = buttonObject.AddComponent<T>();
        button.onUpgrade.AddListener(upgrade);
        return uiButton;
    }

    [Fact]
    public void SpawnHeroButtonFillsTheSlotsThenTurnsOff()
    {
        castle.slots = new Slot[] { new GameObject("Field").AddComponent<FieldHeroSlot>(), new GameObject("Wall").AddComponent<FortificationHeroSlot>() };
        HeroManager heroManager = new GameObject("Heroes").AddComponent<HeroManager>();
        Button uiButton = AddButton(heroManager.SpawnHero, out SpawnHeroUpgradeButton button);
        Button disabledUiButton = AddButton(heroManager.SpawnHero, out SpawnHeroUpgradeButton disabledButton);
        // A button deactivated before the first frame keeps its first state and does not react to
        // later changes.
        disabledButton.gameObject.SetActive(false);
        MonoBehaviour.PlayFrame();
        Assert.True(uiButton.interactable);

        button.ButtonPressed();
        // Heroes fill the slots in order.
        Assert.True(castle.slots[0].hero != null && castle.slots[1].hero == null);
        Assert.True(uiButton.interactable);
        button.ButtonPressed();
        Assert.True(castle.slots[1].hero != null);
        // The button turns off as soon as the last slot is taken, without a frame.
        Assert.False(uiButton.interactable);
        Assert.True(disabledUiButton.interactable);

        // Even after a slot frees, pressing the turned-off button spawns nothing.
        Object.Destroy(castle.slots[0].hero);
        button.ButtonPressed();
        Assert.True(castle.slots[0].hero == null);
    }

    [Fact]
    public void CastleUpgradeButtonUpgradesToTheLastStageThenTurnsOff()
    {
        // With 3 stages, two presses reach stage 2, the last.
        castle.stageCount = 3;
        Button uiButton = AddButton(castle.UpgradeCastle, out CastleUpgradeButton button);
        Button disabledUiButton = AddButton(castle.UpgradeCastle, out CastleUpgradeButton disabledButton);
        disabledButton.gameObject.SetActive(false);
        MonoBehaviour.PlayFrame();
        Assert.True(uiButton.interactable);

        button.ButtonPressed();
        Assert.Equal(1, castle.CurrentStage);
        Assert.True(uiButton.interactable);
        button.ButtonPressed();
        Assert.Equal(2, castle.CurrentStage);
        Assert.False(uiButton.interactable);
        Assert.True(disabledUiButton.interactable);

        // A button added once the castle is at its last stage starts off.
        Button lateUiButton = AddButton(castle.UpgradeCastle, out CastleUpgradeButton _);
        MonoBehaviour.PlayFrame();
        Assert.False(lateUiButton.interactable);
    }
}
