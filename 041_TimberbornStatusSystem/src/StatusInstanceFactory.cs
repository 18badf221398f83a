namespace Timberborn.StatusSystem
{
  public class StatusInstanceFactory
  {
    private readonly StatusSpriteLoader _statusSpriteLoader;
    private readonly StatusIconMaterials _statusIconMaterials;

    public StatusInstanceFactory(StatusSpriteLoader statusSpriteLoader, StatusIconMaterials statusIconMaterials)
    {
      _statusSpriteLoader = statusSpriteLoader;
      _statusIconMaterials = statusIconMaterials;
    }

    public StatusInstance Create(StatusToggle statusToggle)
    {
      return new StatusInstance(statusToggle, _statusSpriteLoader.LoadSprite(statusToggle.SpriteName),
                                _statusIconMaterials.GetMaterial(statusToggle));
    }
  }
}
