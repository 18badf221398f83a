/*
 * Description of one good, filled from the goods JSON through the JsonProperty setters. Icon is
 * not read from JSON. ConsumptionEffects defaults to an empty list when the JSON omits it, and
 * HasConsumptionEffects is true once that list holds at least one effect.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Timberborn.NeedSpecifications;
using UnityEngine;

namespace Timberborn.Goods
{
  public class GoodSpecification : ScriptableObject
  {
    [JsonProperty]
    public string Id { get; private set; }

    [JsonProperty]
    public string DisplayNameLocKey { get; private set; }

    [JsonProperty]
    public string PluralDisplayNameLocKey { get; private set; }

    [JsonProperty]
    public GoodContainer GoodContainer { get; private set; }

    [JsonProperty]
    public List<InstantEffectSpecification> ConsumptionEffects { get; private set; } = new();

    public Sprite Icon { get; } = new();

    public bool HasConsumptionEffects => ConsumptionEffects.Count > 0;
  }
}
