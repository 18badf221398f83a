/*
 * Hook that EntityService calls on each implementing component last during creation, after all
 * pre-initialize hooks.
 */
namespace Timberborn.EntitySystem
{
  public interface IInitializableEntity
  {
    void InitializeEntity();
  }
}
