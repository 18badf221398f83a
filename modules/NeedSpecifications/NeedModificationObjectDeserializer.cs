/*
 * Builds NeedModification objects from loaded data and only supports reading. Every field except
 * Need and BeaverType is read with a method that yields null when the key is absent, so a data
 * entry lists just the fields it changes. Localization keys are turned into translated text while
 * loading.
 */
using System;
using System.Collections.Generic;
using Timberborn.BonusSystem;
using Timberborn.Localization;
using Timberborn.Persistence;

namespace Timberborn.NeedSpecifications
{
  public class NeedModificationObjectDeserializer : IObjectSerializer<NeedModification>
  {
    private readonly ILoc _loc;

    public NeedModificationObjectDeserializer(ILoc loc) => _loc = loc;

    /// <summary>
    /// Writing is not supported; this type is only used to read data.
    /// </summary>
    public void Serialize(NeedModification value, IObjectSaver objectSaver) => throw new NotSupportedException();

    public Obsoletable<NeedModification> Deserialize(IObjectLoader objectLoader) => new NeedModification(objectLoader.Get(new PropertyKey<string>("Need")), objectLoader.Get(new PropertyKey<string>("BeaverType")), objectLoader.GetValueOrNullable(new PropertyKey<float>("StartingValue")), objectLoader.GetValueOrNullable(new PropertyKey<CriticalNeedType>("CriticalNeedType")), objectLoader.GetValueOrNull(new PropertyKey<string>("CriticalSpriteName")), GetTranslatedValue(objectLoader, "CriticalDescriptionLocKey"), objectLoader.GetValueOrNullable(new PropertyKey<float>("BonusEffectivenessMultiplier")), GetBonusesToRemove(objectLoader), objectLoader.GetValueOrNullable(new PropertyKey<bool>("DeathOnMinValue")), objectLoader.GetValueOrNullable(new PropertyKey<float>("MinDaysOnMinValueBeforeDeath")), objectLoader.GetValueOrNullable(new PropertyKey<float>("MaxDaysOnMinValueBeforeDeath")), GetTranslatedValue(objectLoader, "DeathMessageLocKey"), objectLoader.GetValueOrNullable(new PropertyKey<float>("EffectivenessMultiplier")), objectLoader.GetValueOrNullable(new PropertyKey<float>("DailyDeltaMultiplier")));

    private static List<BonusType> GetBonusesToRemove(IObjectLoader objectLoader)
    {
      ListKey<BonusType> listKey = new ListKey<BonusType>("BonusesToRemove");
      // An absent list becomes an empty list, because the NeedModification constructor needs a
      // non-null list to wrap.
      return !objectLoader.Has(listKey) ? new List<BonusType>() : objectLoader.Get(listKey);
    }

    private string GetTranslatedValue(IObjectLoader objectLoader, string key)
    {
      string valueOrNull = objectLoader.GetValueOrNull(new PropertyKey<string>(key));
      // A missing key stays null instead of becoming text, so ApplyModification keeps the base
      // description or death message.
      return valueOrNull != null ? _loc.T(valueOrNull) : null;
    }
  }
}
