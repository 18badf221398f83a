// Stands in for the dependency-injection library: the container, built from configurators.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Bindito.Unity;
using UnityEngine;

namespace Bindito.Core {
  public class Container : IContainer, IContainerDefinition {
    private readonly List<Binding> _bindings = new();
    private readonly Dictionary<Type, Binding> _singleBindings = new();
    private readonly Instantiator _instantiator;

    private Container() {
      _instantiator = new Instantiator(this);
    }

    public static IContainer Create(IEnumerable<IConfigurator> configurators) {
      var container = new Container();
      var configuratorList = configurators.ToList();
      foreach (var configurator in configuratorList) {
        configurator.Configure(container);
      }
      var prefabInstances = configuratorList.OfType<PrefabConfigurator>()
          .SelectMany(configurator => configurator.Instances).ToList();
      foreach (var prefabInstance in prefabInstances) {
        container._instantiator.InjectComponents(prefabInstance);
      }
      var instances = container._bindings.Where(binding => binding.Instance != null)
          .Select(binding => binding.Instance).Distinct(ReferenceEqualityComparer.Instance);
      foreach (var instance in instances) {
        if (instance is Component component) {
          container._instantiator.InjectOnce(component);
        } else {
          container.Inject(instance);
        }
      }
      foreach (var prefabInstance in prefabInstances) {
        prefabInstance.SetActive(true);
      }
      return container;
    }

    public IBindingSyntax<T> Bind<T>() where T : class {
      var binding = AddBinding(typeof(T), false);
      _singleBindings.Add(typeof(T), binding);
      return new BindingSyntax<T>(binding);
    }

    public IBindingSyntax<T> MultiBind<T>() where T : class {
      return new BindingSyntax<T>(AddBinding(typeof(T), true));
    }

    public T GetInstance<T>() {
      return (T) Resolve(typeof(T));
    }

    public IEnumerable<T> GetSingletons<T>() {
      return _bindings.Where(binding => binding.Singleton
                                        && (typeof(T).IsAssignableFrom(binding.BoundType)
                                            || typeof(T).IsAssignableFrom(binding.ImplementationType)))
          .Select(Get).Distinct(ReferenceEqualityComparer.Instance).Cast<T>().ToList();
    }

    internal void Inject(object instance) {
      foreach (var method in instance.GetType().GetMethods().Where(method => method.IsDefined(typeof(InjectAttribute)))) {
        Invoke(method, instance);
      }
    }

    private Binding AddBinding(Type boundType, bool multi) {
      var binding = new Binding { BoundType = boundType, ImplementationType = boundType, Multi = multi };
      _bindings.Add(binding);
      return binding;
    }

    private object Resolve(Type type) {
      if (type == typeof(IContainer)) {
        return this;
      }
      if (type == typeof(IInstantiator)) {
        return _instantiator;
      }
      if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>)) {
        var itemType = type.GetGenericArguments()[0];
        var items = _bindings.Where(binding => binding.Multi && binding.BoundType == itemType).Select(Get).ToArray();
        var array = Array.CreateInstance(itemType, items.Length);
        Array.Copy(items, array, items.Length);
        return array;
      }
      return _singleBindings.TryGetValue(type, out var binding)
          ? Get(binding)
          : throw new InvalidOperationException($"{type.FullName} is not bound");
    }

    private object Get(Binding binding) {
      if (binding.Instance != null) {
        return binding.Instance;
      }
      var instance = binding.ProviderFunction != null ? binding.ProviderFunction()
          : binding.ProviderType != null
              ? Invoke(typeof(IProvider<>).MakeGenericType(binding.BoundType).GetMethod("Get"), Create(binding.ProviderType))
              : Create(binding.ImplementationType);
      if (binding.Singleton) {
        binding.Instance = instance;
      }
      return instance;
    }

    private object Create(Type type) {
      var instance = Invoke(type.GetConstructors()[0], null);
      Inject(instance);
      return instance;
    }

    private object Invoke(MethodBase method, object target) {
      var arguments = method.GetParameters().Select(parameter => Resolve(parameter.ParameterType)).ToArray();
      return method is ConstructorInfo constructor
          ? constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null)
          : method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
    }

    private class Binding {
      public Type BoundType;
      public bool Multi;
      public Type ImplementationType;
      public Type ProviderType;
      public Func<object> ProviderFunction;
      public bool Singleton;
      public object Instance;
    }

    private class BindingSyntax<T> : IBindingSyntax<T> {
      private readonly Binding _binding;

      public BindingSyntax(Binding binding) {
        _binding = binding;
      }

      public IScopeSyntax To<TImplementation>() where TImplementation : class, T {
        _binding.ImplementationType = typeof(TImplementation);
        return this;
      }

      public IScopeSyntax ToProvider<TProvider>() where TProvider : IProvider<T> {
        _binding.ProviderType = typeof(TProvider);
        return this;
      }

      public IScopeSyntax ToProvider(Func<T> provider) {
        _binding.ProviderFunction = () => provider();
        return this;
      }

      public void ToInstance(T instance) {
        _binding.ImplementationType = instance.GetType();
        _binding.Instance = instance;
        _binding.Singleton = true;
      }

      public void AsSingleton() {
        _binding.Singleton = true;
      }
    }
  }
}
