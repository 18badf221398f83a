/*
 * A single parameterless callback, PostInitializeLoadedEntity, for implementers to provide.
 */
namespace Timberborn.Persistence
{
  public interface IPostInitializableLoadedEntity
  {
    void PostInitializeLoadedEntity();
  }
}
