/*
 * Typed callback that initializes an added decorator component with the subject component it
 * decorates.
 */
namespace Timberborn.TemplateSystem
{
  public interface IDedicatedDecoratorInitializer<TDecorator, TSubject>
  {
    void Initialize(TDecorator decorator, TSubject subject);
  }
}
