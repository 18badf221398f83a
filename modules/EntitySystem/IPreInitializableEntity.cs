/*
 * Hook that EntityService calls on each implementing component after activation and before any
 * InitializeEntity hook.
 */
namespace Timberborn.EntitySystem
{
  public interface IPreInitializableEntity
  {
    void PreInitializeEntity();
  }
}
