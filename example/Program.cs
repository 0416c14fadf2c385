// Plays the engine's part: builds the scene that the scripts expect, plays frames and delivers the
// player's clicks and the physics' hits. What it shows comes from the project's Debug.Log lines and
// from the objects' state.
using DallaVo.IdleCastle.Managers;
using DallaVo.IdleCastle.Views;
using Template;
using UnityEngine;
using UnityEngine.UI;

// Adding the component runs TemplateInitialiser's Awake, which reads the runtime configuration and
// then acquires the advert and local notification managers.
GameObject initialiser = new GameObject("Initialiser");
initialiser.AddComponent<TemplateInitialiser>();

// CastleManager's Awake sets CastleManager.Instance, which HeroManager.SpawnHero reads, so the
// castle has to exist before any hero is spawned.
CastleManager castle = new GameObject("Castle").AddComponent<CastleManager>();
// With 3 stages, CurrentStage runs from 0 to 2, so the castle takes two upgrades.
castle.stageCount = 3;
// Two slots, so the second hero fills the castle and CastleHasAvailableSlots turns false.
castle.slots = new Slot[] { AddSlot<FieldHeroSlot>("FieldHeroSlot"), AddSlot<FortificationHeroSlot>("FortificationHeroSlot") };
HeroManager heroManager = new GameObject("Heroes").AddComponent<HeroManager>();
UpgradeButton spawnHeroButton = AddButton<SpawnHeroUpgradeButton>("SpawnHeroButton", heroManager.SpawnHero);
UpgradeButton castleUpgradeButton = AddButton<CastleUpgradeButton>("CastleUpgradeButton", castle.UpgradeCastle);

GameObject monsterObject = new GameObject("Monster");
Monster monster = monsterObject.AddComponent<Monster>();
Collider monsterCollider = monsterObject.AddComponent<Collider>();
GameObject monsterBody = new GameObject("MonsterBody");
monsterBody.transform.SetParent(monsterObject.transform);
ArrowProjectile arrow = new GameObject("Arrow").AddComponent<ArrowProjectile>();
arrow.damage = 3f;
PlayerProjectile playerProjectile = new GameObject("PlayerProjectile").AddComponent<PlayerProjectile>();
playerProjectile.damage = 2f;

// One frame runs before any click, so the components' per-frame code has run once.
MonoBehaviour.PlayFrame();

Click(spawnHeroButton);
foreach (Slot slot in castle.slots)
    Debug.Log(slot.name + ": " + (slot.hero == null ? "free" : slot.hero.name));
Debug.Log("Spawn hero button interactable: " + spawnHeroButton.GetComponent<Button>().interactable);

Click(castleUpgradeButton);
// CurrentStage is zero-based, so 1 is added: after two upgrades it is 2 and the log reads "3 of
// 3". UpgradeCastle never goes past stageCount - 1, so extra clicks change nothing.
Debug.Log("Castle stage: " + (castle.CurrentStage + 1) + " of " + castle.stageCount);
Debug.Log("Castle upgrade button interactable: " + castleUpgradeButton.GetComponent<Button>().interactable);

Debug.Log("Monster health: " + monster.health);
// The Collision names the monster's child body, not the monster, and goes to HitTarget. The base
// HitTarget only destroys the projectile.
arrow.gameObject.SendMessage("OnCollisionEnter", new Collision(monsterBody.transform));
Debug.Log("Monster health after the arrow (" + arrow.damage + "): " + monster.health);
// Through the base OnTriggerEnter, GetComponentInParent finds the Monster on the collider's own
// object. The base DamageableHit would take 2 from its 10 health, leaving 8.
playerProjectile.gameObject.SendMessage("OnTriggerEnter", monsterCollider);
Debug.Log("Monster health after the player's projectile (" + playerProjectile.damage + "): " + monster.health);
// Unity completes Destroy calls at the end of a frame, so one more frame is played.
MonoBehaviour.PlayFrame();

// Initialiser.OnDestroy shuts down every manager it acquired, in the order they were acquired.
Object.Destroy(initialiser);

static Slot AddSlot<T>(string name) where T : Slot, new()
{
    return new GameObject(name).AddComponent<T>();
}

static UpgradeButton AddButton<T>(string name, UnityEngine.Events.UnityAction upgrade) where T : UpgradeButton, new()
{
    // The Button goes on before T, because UpgradeButton reaches it through GetComponent<Button>
    // and T's OnEnable runs as soon as T is added.
    GameObject buttonObject = new GameObject(name);
    buttonObject.AddComponent<Button>();
    T button = buttonObject.AddComponent<T>();
    button.onUpgrade.AddListener(upgrade);
    return button;
}

// The player clicks the button while it is interactable, a frame after each click.
static void Click(UpgradeButton button)
{
    // The interactable check comes before each click, so a button that is already disabled gets no
    // click. The cap of ten ends the loop for a button that never turns non-interactable.
    for (int clicks = 0; clicks < 10 && button.GetComponent<Button>().interactable; clicks++)
    {
        Debug.Log("Click: " + button.name);
        button.ButtonPressed();
        // The frame after each click lets listeners react before the next interactable check.
        MonoBehaviour.PlayFrame();
    }
}
