/*
 * Empty marker interface; it declares no members, so implementing it adds only a type tag.
 */
namespace Timberborn.EntitySystem
{
  public interface IRegisteredComponent
  {
  }
}
