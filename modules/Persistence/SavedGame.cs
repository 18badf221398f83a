using Newtonsoft.Json.Linq;

namespace Timberborn.Persistence
{
  /// <summary>
  /// The text of the game to load; null or empty for a new game.
  /// </summary>
  public class SavedGame
  {
    internal static readonly string SingletonsKey = "Singletons";
    internal static readonly string EntitiesKey = "Entities";
    private JObject _json;

    public string Json { get; }

    public SavedGame(string json)
    {
      Json = json;
    }

    internal T GetSection<T>(string name) where T : JToken, new()
    {
      _json ??= string.IsNullOrEmpty(Json) ? new JObject() : JObject.Parse(Json);
      return _json[name] as T ?? new T();
    }
  }
}
