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
    private readonly JObject _json;

    public SavedGame(string json)
    {
      IsNewGame = string.IsNullOrEmpty(json);
      _json = IsNewGame ? new JObject() : JObject.Parse(json);
    }

    public bool IsNewGame { get; }

    internal T GetSection<T>(string name) where T : JToken, new() => _json[name] as T ?? new T();
  }
}
