/*
 * Holds an ordered list of decorator rules, each of which adds a component to an entity that
 * already has a given subject component. AddDecorators applies the rules in order and returns the
 * initializers as deferred actions, so the caller can run them once every component exists.
 * Builder collects the rules and freezes them into an immutable array.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using UnityEngine;

namespace Timberborn.TemplateSystem
{
  public class TemplateModule
  {
    private readonly ImmutableArray<Decorator> _decorators;

    private TemplateModule(ImmutableArray<Decorator> decorators)
    {
      _decorators = decorators;
    }

    internal List<Action> AddDecorators(GameObject entity)
    {
      var initializations = new List<Action>();
      foreach (var decorator in _decorators)
      {
        var subject = entity.GetComponent(decorator.SubjectType);
        // Unity's bool conversion skips missing components, and a decorator added by an earlier
        // rule can be the subject of a later one.
        if (subject)
        {
          var component = entity.AddComponent(decorator.DecoratorType);
          if (decorator.Initializer != null)
          {
            initializations.Add(() => decorator.Initializer(component, subject));
          }
        }
      }
      return initializations;
    }

    private record Decorator(Type SubjectType, Type DecoratorType, Action<object, object> Initializer);

    public class Builder
    {
      private readonly ImmutableArray<Decorator>.Builder _decorators = ImmutableArray.CreateBuilder<Decorator>();

      public void AddDecorator<TSubject, TDecorator>()
      {
        _decorators.Add(new Decorator(typeof(TSubject), typeof(TDecorator), null));
      }

      public void AddDedicatedDecorator<TSubject, TDecorator>(
        IDedicatedDecoratorInitializer<TDecorator, TSubject> initializer)
      {
        // The typed initializer is wrapped so the stored rule can call it with plain objects; the
        // casts match the types the rule was registered with.
        _decorators.Add(new Decorator(typeof(TSubject), typeof(TDecorator),
                                      (decorator, subject) => initializer.Initialize((TDecorator) decorator, (TSubject) subject)));
      }

      public TemplateModule Build() => new(_decorators.ToImmutable());
    }
  }
}
