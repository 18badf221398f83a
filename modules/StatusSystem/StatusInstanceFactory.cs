/*
 * Creates a status instance by loading the sprite named by the toggle's SpriteName through
 * StatusSpriteLoader, so the sprite is fixed when the instance is made.
 */
namespace Timberborn.StatusSystem
{
  public class StatusInstanceFactory
  {
    private readonly StatusSpriteLoader _statusSpriteLoader;

    public StatusInstanceFactory(StatusSpriteLoader statusSpriteLoader)
    {
      _statusSpriteLoader = statusSpriteLoader;
    }

    public StatusInstance Create(StatusToggle statusToggle)
    {
      return new StatusInstance(statusToggle, _statusSpriteLoader.LoadSprite(statusToggle.SpriteName));
    }
  }
}
