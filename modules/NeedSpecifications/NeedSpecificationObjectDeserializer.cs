/*
 * Builds NeedSpecification objects from loaded data and only supports reading. Unlike the
 * modification reader, it reads every plain field with Get, so a specification entry is expected
 * to give all of them. The display name, critical description and death message are loaded as
 * localization keys and translated.
 */
using System;
using Timberborn.BonusSystem;
using Timberborn.Localization;
using Timberborn.Persistence;

namespace Timberborn.NeedSpecifications
{
  public class NeedSpecificationObjectDeserializer : IObjectSerializer<NeedSpecification>
  {
    private readonly ILoc _loc;

    public NeedSpecificationObjectDeserializer(ILoc loc) => _loc = loc;

    /// <summary>
    /// Writing is not supported; this type is only used to read data.
    /// </summary>
    public void Serialize(NeedSpecification value, IObjectSaver objectSaver) => throw new NotSupportedException();

    /// <summary>
    /// Argument order must match the NeedSpecification constructor exactly, because several
    /// neighbouring parameters share a type, such as the four float values and the two bool values.
    /// </summary>
    public Obsoletable<NeedSpecification> Deserialize(IObjectLoader objectLoader) => new NeedSpecification(objectLoader.Get(new PropertyKey<string>("Id")), objectLoader.Get(new PropertyKey<int>("Order")), objectLoader.Get(new PropertyKey<string>("BeaverType")), GetTranslatedValue(objectLoader, "DisplayNameLocKey"), objectLoader.Get(new PropertyKey<float>("StartingValue")), objectLoader.Get(new PropertyKey<float>("DailyDelta")), objectLoader.Get(new PropertyKey<float>("ImportanceMultiplier")), objectLoader.Get(new PropertyKey<CriticalNeedType>("CriticalNeedType")), objectLoader.Get(new PropertyKey<string>("CriticalSpriteName")), GetTranslatedValue(objectLoader, "CriticalDescriptionLocKey"), objectLoader.Get(new ListKey<BonusSpecification>("Bonuses")), objectLoader.Get(new PropertyKey<bool>("DeathOnMinValue")), objectLoader.Get(new PropertyKey<float>("MinDaysOnMinValueBeforeDeath")), objectLoader.Get(new PropertyKey<float>("MaxDaysOnMinValueBeforeDeath")), GetTranslatedValue(objectLoader, "DeathMessageLocKey"), objectLoader.Get(new PropertyKey<float>("Effectiveness")), objectLoader.Get(new PropertyKey<bool>("Wastable")));

    private string GetTranslatedValue(IObjectLoader objectLoader, string key)
    {
      string valueOrNull = objectLoader.GetValueOrNull(new PropertyKey<string>(key));
      // A missing or empty key gives an empty string rather than null, so these texts in a loaded
      // specification are never null. An empty key is also never passed to translation.
      return !string.IsNullOrEmpty(valueOrNull) ? _loc.T(valueOrNull) : "";
    }
  }
}
