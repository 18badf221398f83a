/*
 * Describes changes to be applied to a need's specification, where each nullable value left null
 * means the base value stays as it is. The object is immutable once built, and
 * NeedSpecification.ApplyModification reads it to produce a changed copy.
 */
using System.Collections.Generic;
using Timberborn.BonusSystem;

namespace Timberborn.NeedSpecifications
{
  public class NeedModification
  {
    public string Need { get; }

    public string BeaverType { get; }

    /// <summary>
    /// A null value here and in the other nullable properties keeps the base specification's value;
    /// a set value replaces it or, for the multipliers, scales it.
    /// </summary>
    public float? StartingValue { get; }

    public float? BonusEffectivenessMultiplier { get; }

    public IReadOnlyList<BonusType> BonusesToRemove { get; }

    public bool? DeathOnMinValue { get; }

    public float? MinDaysOnMinValueBeforeDeath { get; }

    public float? MaxDaysOnMinValueBeforeDeath { get; }

    public string DeathMessage { get; }

    public float? EffectivenessMultiplier { get; }

    public float? DailyDeltaMultiplier { get; }

    public CriticalNeedType? CriticalNeedType { get; }

    public string CriticalSpriteName { get; }

    public string CriticalDescription { get; }

    public NeedModification(
      string need,
      string beaverType,
      float? startingValue,
      CriticalNeedType? criticalNeedType,
      string criticalSpriteName,
      string criticalDescription,
      float? bonusEffectivenessMultiplier,
      List<BonusType> bonusesToRemove,
      bool? deathOnMinValue,
      float? minDaysOnMinValueBeforeDeath,
      float? maxDaysOnMinValueBeforeDeath,
      string deathMessage,
      float? effectivenessMultiplier,
      float? dailyDeltaMultiplier)
    {
      Need = need;
      BeaverType = beaverType;
      StartingValue = startingValue;
      CriticalNeedType = criticalNeedType;
      CriticalSpriteName = criticalSpriteName;
      CriticalDescription = criticalDescription;
      BonusEffectivenessMultiplier = bonusEffectivenessMultiplier;
      // The list is wrapped rather than copied, so a null list throws here and later changes to
      // the passed list show through this view.
      BonusesToRemove = bonusesToRemove.AsReadOnly();
      DeathOnMinValue = deathOnMinValue;
      MinDaysOnMinValueBeforeDeath = minDaysOnMinValueBeforeDeath;
      MaxDaysOnMinValueBeforeDeath = maxDaysOnMinValueBeforeDeath;
      DeathMessage = deathMessage;
      EffectivenessMultiplier = effectivenessMultiplier;
      DailyDeltaMultiplier = dailyDeltaMultiplier;
    }

    /// <summary>
    /// Builds a modification that only scales DailyDelta; every other field is null and no bonuses
    /// are removed, so ApplyModification keeps the rest of the base values.
    /// </summary>
    public static NeedModification CreateModifyingDailyDelta(
      string need,
      float dailyDeltaMultiplier)
    {
      return new NeedModification(need, null, null, null, null, null, null, new List<BonusType>(), null, null, null, null, null, dailyDeltaMultiplier);
    }
  }
}
