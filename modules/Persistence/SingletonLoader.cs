/*
 * Gives GroupLoader the singletons section of the saved game, together with the shared
 * ValueSerializer.
 */
using Newtonsoft.Json.Linq;

namespace Timberborn.Persistence
{
  public class SingletonLoader : GroupLoader
  {
    public SingletonLoader(SavedGame savedGame, ValueSerializer valueSerializer)
      : base(savedGame.GetSection<JObject>(SavedGame.SingletonsKey), valueSerializer)
    {
    }
  }
}
