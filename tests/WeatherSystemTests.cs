/*
 * Starts game scenes through GameScene and checks the weather services by their events and save
 * output. A drought posts one event per state change and survives a reload, durations follow the
 * new-game configuration and saves, and the map editor neither reads nor saves weather.
 */
using Example;
using Timberborn.Common;
using Timberborn.MasterSceneLoading;
using Timberborn.Persistence;
using Timberborn.SingletonSystem;
using Timberborn.WeatherSystem;
using Xunit;

namespace Tests
{
  public class WeatherSystemTests
  {
    /// <summary>
    /// Equal range bounds make the generated durations deterministic, so the tests can assert exact
    /// values.
    /// </summary>
    private static readonly MasterSceneParameters ShortDroughts =
      new(true, new NewGameConfiguration(new MinMax<int>(3, 3), new MinMax<int>(10, 10), 0.5f, 4));

    [Fact]
    public void DroughtEventsArePostedOncePerChangeAndDroughtSurvivesSave()
    {
      var scene = GameScene.Start();
      var droughtService = scene.Get<DroughtService>();
      var listener = new DroughtListener();
      scene.Get<EventBus>().Register(listener);

      droughtService.StartDrought();
      // The repeated calls check that no extra event is posted when the state does not change.
      droughtService.StartDrought();
      // Saving mid-drought means the reloaded scene must report IsDrought.
      var saved = scene.Get<GameSaver>().Save();
      droughtService.EndDrought();
      droughtService.EndDrought();

      Assert.Equal((1, 1), (listener.Started, listener.Ended));
      Assert.True(GameScene.Start(new SceneOptions { SavedGame = saved }).Get<DroughtService>().IsDrought);
    }

    [Fact]
    public void DurationsComeFromNewGameConfigurationWithHandicapThenFromSave()
    {
      var scene = GameScene.Start(new SceneOptions { SceneParameters = ShortDroughts });
      var service = scene.Get<WeatherDurationService>();

      // Only the second value grows between arguments 1 and 5, and the reloaded scene must
      // reproduce (3, 5).
      Assert.Equal((3, 5), service.GenerateDurations(1));
      Assert.Equal((3, 10), service.GenerateDurations(5));
      var loaded = GameScene.Start(new SceneOptions { SavedGame = scene.Get<GameSaver>().Save() });
      Assert.Equal((3, 5), loaded.Get<WeatherDurationService>().GenerateDurations(1));
    }

    [Fact]
    public void LoadedGameWithoutSavedDurationsUsesDefaultConfiguration()
    {
      var parameters = new MasterSceneParameters(false, ShortDroughts.NewGameConfiguration);
      var service = GameScene.Start(new SceneOptions { SceneParameters = parameters }).Get<WeatherDurationService>();

      // With the first flag false, the ShortDroughts ranges are ignored, so the value falls
      // between 6 and 10 instead of being 3.
      Assert.InRange(service.GenerateDurations(1).Item1, 6, 10);
    }

    [Fact]
    public void MapEditorNeitherReadsNorSavesWeather()
    {
      var scene = GameScene.Start(new SceneOptions { MapEditor = true, SceneParameters = ShortDroughts });
      scene.Get<DroughtService>().StartDrought();

      // Both (0, 0) and a save without "Drought" show that weather is skipped, even after
      // StartDrought.
      Assert.Equal((0, 0), scene.Get<WeatherDurationService>().GenerateDurations(1));
      Assert.DoesNotContain("Drought", scene.Get<GameSaver>().Save());
    }

    public class DroughtListener
    {
      public int Started { get; private set; }
      public int Ended { get; private set; }

      [OnEvent]
      public void OnDroughtStarted(DroughtStartedEvent droughtStartedEvent) => Started++;

      [OnEvent]
      public void OnDroughtEnded(DroughtEndedEvent droughtEndedEvent) => Ended++;
    }
  }
}
