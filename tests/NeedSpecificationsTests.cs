/*
 * Loads a need specification and a child modification from JSON singletons in a saved game and
 * deserializes both. It checks the fields read and the result of applying the modification to the
 * need.
 */
using System.Linq;
using Example;
using Timberborn.BonusSystem;
using Timberborn.NeedSpecifications;
using Timberborn.Persistence;
using Xunit;

namespace Tests
{
  public class NeedSpecificationsTests
  {
    /// <summary>
    /// The JSON is given to the scene as a saved game so the singleton loader can return each entry
    /// by key.
    /// </summary>
    private static readonly string Json = """
      {"Singletons": {
        "Need": {"Id": "Hunger", "Order": 1, "BeaverType": "Adult", "DisplayNameLocKey": "Needs.Hunger",
          "StartingValue": 1, "DailyDelta": -1, "ImportanceMultiplier": 1, "CriticalNeedType": "State",
          "CriticalSpriteName": "Icon", "DeathOnMinValue": true, "MinDaysOnMinValueBeforeDeath": 1,
          "MaxDaysOnMinValueBeforeDeath": 2, "Effectiveness": 0.8, "Wastable": false,
          "Bonuses": [{"Type": "MovementSpeed", "MultiplierDelta": 0.3}, {"Type": "WorkingSpeed", "MultiplierDelta": 0.2}]},
        "Modification": {"Need": "Hunger", "BeaverType": "Child", "BonusEffectivenessMultiplier": 0.5,
          "BonusesToRemove": ["MovementSpeed"], "DeathMessageLocKey": "Needs.Thirst", "DailyDeltaMultiplier": 0.5}}}
      """;

    [Fact]
    public void NeedAndModificationAreReadAndModificationScalesAndReplaces()
    {
      var scene = GameScene.Start(new SceneOptions { SavedGame = Json });
      var loader = scene.Get<ISingletonLoader>();

      var need = scene.Get<NeedSpecificationObjectDeserializer>().Deserialize(loader.GetSingleton(new SingletonKey("Need"))).Value;
      var modification = scene.Get<NeedModificationObjectDeserializer>()
        .Deserialize(loader.GetSingleton(new SingletonKey("Modification"))).Value;
      var modified = need.ApplyModification(modification);

      // The loc key "Needs.Hunger" is expected to read as "Hunger", and the need, which sets no
      // death message, gives an empty one.
      Assert.Equal(("Hunger", "", CriticalNeedType.State, 2), (need.DisplayName, need.DeathMessage, need.CriticalNeedType, need.Bonuses.Count));
      // Fields the modification leaves out stay null, and applying it keeps the need's own values
      // for them.
      Assert.Null(modification.StartingValue);
      Assert.Null(modification.CriticalDescription);
      // Starting value 1 is kept, daily delta −1 × 0.5 = −0.5, effectiveness stays 0.8, and the
      // death message comes from the modification.
      Assert.Equal((1f, -0.5f, 0.8f, "Thirst"), (modified.StartingValue, modified.DailyDelta, modified.Effectiveness, modified.DeathMessage));
      // MovementSpeed is removed; WorkingSpeed 0.2 × bonus effectiveness 0.5 = 0.1.
      Assert.Equal((BonusType.WorkingSpeed, 0.1f), (modified.Bonuses.Single().Type, modified.Bonuses.Single().MultiplierDelta));
    }
  }
}
