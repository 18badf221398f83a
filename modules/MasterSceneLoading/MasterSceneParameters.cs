/*
 * Immutable scene-loading parameters: whether a new game starts, and the configuration used for
 * it.
 */
namespace Timberborn.MasterSceneLoading
{
  public class MasterSceneParameters
  {
    public bool NewGame { get; }
    public NewGameConfiguration NewGameConfiguration { get; }

    public MasterSceneParameters(bool newGame, NewGameConfiguration newGameConfiguration)
    {
      NewGame = newGame;
      NewGameConfiguration = newGameConfiguration;
    }
  }
}
