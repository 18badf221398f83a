/*
 * Checks that setting up the scene UI puts the title screen content into the container.
 */
using Example;
using Timberborn.CoreUIT;
using Xunit;

namespace Tests
{
  public class MainMenuSceneTests
  {
    [Fact]
    public void UISetUpGetsTitleScreenContent()
    {
      var container = GameScene.Start().Get<SceneUIInitializer>().Container;

      Assert.Equal("TitleScreenContent", container.name);
    }
  }
}
