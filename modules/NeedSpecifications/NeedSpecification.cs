/*
 * Holds the loaded settings of one need and builds changed copies of itself from a
 * NeedModification. All properties are get-only, so ApplyModification never alters the instance;
 * it returns a new one. Values the modification sets replace the base values, the two multipliers
 * scale DailyDelta and Effectiveness, and bonuses are first filtered by type and then scaled. Id,
 * Order, BeaverType, DisplayName, ImportanceMultiplier and Wastable always carry over unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Timberborn.BonusSystem;

namespace Timberborn.NeedSpecifications
{
  public class NeedSpecification
  {
    public string Id { get; }

    public int Order { get; }

    public string BeaverType { get; }

    public string DisplayName { get; }

    public float StartingValue { get; }

    public float DailyDelta { get; }

    public float ImportanceMultiplier { get; }

    /// <summary>
    /// The default of 1 only survives in the constructor that takes just a display name; the full
    /// constructor overwrites it.
    /// </summary>
    public float Effectiveness { get; } = 1f;

    public CriticalNeedType CriticalNeedType { get; }

    public string CriticalSpriteName { get; }

    public string CriticalDescription { get; }

    public IReadOnlyList<BonusSpecification> Bonuses { get; }

    public bool DeathOnMinValue { get; }

    public float MinDaysOnMinValueBeforeDeath { get; }

    public float MaxDaysOnMinValueBeforeDeath { get; }

    public string DeathMessage { get; }

    public bool Wastable { get; }

    /// <summary>
    /// Sets only DisplayName; every other property keeps its default, so Bonuses is null and
    /// Effectiveness is 1.
    /// </summary>
    public NeedSpecification(string displayName) => DisplayName = displayName;

    public NeedSpecification(
      string id,
      int order,
      string beaverType,
      string displayName,
      float startingValue,
      float dailyDelta,
      float importanceMultiplier,
      CriticalNeedType criticalNeedType,
      string criticalSpriteName,
      string criticalDescription,
      List<BonusSpecification> bonuses,
      bool deathOnMinValue,
      float minDaysOnMinValueBeforeDeath,
      float maxDaysOnMinValueBeforeDeath,
      string deathMessage,
      float effectiveness,
      bool wastable)
    {
      Id = id;
      Order = order;
      DisplayName = displayName;
      StartingValue = startingValue;
      DailyDelta = dailyDelta;
      ImportanceMultiplier = importanceMultiplier;
      CriticalNeedType = criticalNeedType;
      CriticalSpriteName = criticalSpriteName;
      CriticalDescription = criticalDescription;
      Bonuses = bonuses.AsReadOnly();
      DeathOnMinValue = deathOnMinValue;
      MinDaysOnMinValueBeforeDeath = minDaysOnMinValueBeforeDeath;
      MaxDaysOnMinValueBeforeDeath = maxDaysOnMinValueBeforeDeath;
      DeathMessage = deathMessage;
      Effectiveness = effectiveness;
      BeaverType = beaverType;
      Wastable = wastable;
    }

    public NeedSpecification ApplyModification(NeedModification needModification)
    {
      float modifiedStartingValue = needModification.StartingValue ?? StartingValue;
      // Multiplying by a null float? gives null, so ?? falls back to the base value. Example:
      // DailyDelta -0.5 with multiplier 2 gives -1, and with no multiplier it stays -0.5.
      float modifiedDailyDelta = DailyDelta * needModification.DailyDeltaMultiplier ?? DailyDelta;
      CriticalNeedType modifiedCriticalNeedType = needModification.CriticalNeedType ?? CriticalNeedType;
      string modifiedCriticalSpriteName = needModification.CriticalSpriteName ?? CriticalSpriteName;
      string modifiedCriticalDescription = needModification.CriticalDescription ?? CriticalDescription;
      // ToList runs the lazy query now, so the new specification holds a fixed list instead of a
      // query over this instance's bonuses.
      List<BonusSpecification> modifiedBonuses = GetBonuses(needModification, Bonuses).ToList();
      bool modifiedDeathOnMinValue = needModification.DeathOnMinValue ?? DeathOnMinValue;
      float modifiedMinDaysOnMinValueBeforeDeath = needModification.MinDaysOnMinValueBeforeDeath ?? MinDaysOnMinValueBeforeDeath;
      float modifiedMaxDaysOnMinValueBeforeDeath = needModification.MaxDaysOnMinValueBeforeDeath ?? MaxDaysOnMinValueBeforeDeath;
      string modifiedDeathMessage = needModification.DeathMessage ?? DeathMessage;
      // Same lifted multiplication as for DailyDelta. Example: Effectiveness 1 with multiplier 1.5
      // gives 1.5, and with a null multiplier it stays 1.
      float modifiedEffectiveness = Effectiveness * needModification.EffectivenessMultiplier ?? Effectiveness;
      return new NeedSpecification(Id, Order, BeaverType, DisplayName, modifiedStartingValue, modifiedDailyDelta, ImportanceMultiplier, modifiedCriticalNeedType, modifiedCriticalSpriteName, modifiedCriticalDescription, modifiedBonuses, modifiedDeathOnMinValue, modifiedMinDaysOnMinValueBeforeDeath, modifiedMaxDaysOnMinValueBeforeDeath, modifiedDeathMessage, modifiedEffectiveness, Wastable);
    }

    private static IEnumerable<BonusSpecification> GetBonuses(
      NeedModification needModification,
      IEnumerable<BonusSpecification> bonusSpecifications)
    {
      // Removal happens before scaling, so a removed bonus type is dropped whatever the
      // multiplier. A bonus type listed twice in BonusesToRemove has the same effect as listing it
      // once.
      IEnumerable<BonusSpecification> remainingBonuses = bonusSpecifications.Where(bonus => !needModification.BonusesToRemove.Contains(bonus.Type));
      float? multiplier = needModification.BonusEffectivenessMultiplier;
      // The scaled bonuses are new objects with the same type. Example: a MultiplierDelta of 0.2
      // with a multiplier of 0.5 becomes 0.1.
      return !multiplier.HasValue ? remainingBonuses : remainingBonuses.Select(bonus => new BonusSpecification(bonus.Type, bonus.MultiplierDelta * multiplier.Value));
    }
  }
}
