// Stands in for the dependency-injection library: the container, built from configurators.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Bindito.Unity;
using UnityEngine;

namespace Bindito.Core {
  public class Container : IContainer, IContainerDefinition {
    private const BindingFlags DeclaredMethods =
        BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    private readonly List<Binding> _bindings = new();
    private readonly Dictionary<Type, Binding> _singleBindings = new();
    private readonly HashSet<Binding> _beingCreated = new();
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
          .SelectMany(configurator => configurator.TakeInstances()).ToList();
      foreach (var prefabInstance in prefabInstances) {
        container._instantiator.InjectComponents(prefabInstance);
      }
      var instances = container._bindings.Where(binding => binding.HasInstance)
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

    public ISingleBindingSyntax<T> Bind<T>() where T : class {
      if (_singleBindings.ContainsKey(typeof(T))) {
        throw new InvalidOperationException($"{typeof(T).FullName} is bound twice");
      }
      var binding = AddBinding(typeof(T), false);
      _singleBindings.Add(typeof(T), binding);
      return new BindingSyntax<T>(binding);
    }

    public IMultiBindingSyntax<T> MultiBind<T>() where T : class {
      return new BindingSyntax<T>(AddBinding(typeof(T), true));
    }

    public T GetInstance<T>() {
      return (T) GetInstance(typeof(T));
    }

    public object GetInstance(Type type) {
      return Resolve(type, "GetInstance");
    }

    public IEnumerable<T> GetSingletons<T>() {
      return _bindings.Where(binding => binding.Singleton
                                        && (typeof(T).IsAssignableFrom(binding.BoundType)
                                            || typeof(T).IsAssignableFrom(binding.ImplementationType)))
          .Select(Get).Distinct(ReferenceEqualityComparer.Instance).Cast<T>().ToList();
    }

    internal void Inject(object instance) {
      var knownMethods = new HashSet<MethodInfo>();
      var injectMethods = new List<MethodInfo>();
      for (var type = instance.GetType(); type != null; type = type.BaseType) {
        // Base classes first; an [Inject] method overridden below is called once.
        injectMethods.InsertRange(0, type.GetMethods(DeclaredMethods).Where(
            method => method.IsDefined(typeof(InjectAttribute), true) && knownMethods.Add(method.GetBaseDefinition())));
      }
      foreach (var method in injectMethods) {
        var arguments = method.GetParameters()
            .Select(parameter => Resolve(parameter.ParameterType, $"{instance.GetType().FullName}.{method.Name}"))
            .ToArray();
        method.Invoke(instance, BindingFlags.DoNotWrapExceptions, null, arguments, null);
      }
    }

    private Binding AddBinding(Type boundType, bool multi) {
      var binding = new Binding { BoundType = boundType, ImplementationType = boundType, Multi = multi };
      _bindings.Add(binding);
      return binding;
    }

    private object Resolve(Type type, string requester) {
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
      if (_singleBindings.TryGetValue(type, out var singleBinding)) {
        return Get(singleBinding);
      }
      throw new InvalidOperationException($"{type.FullName} is not bound (requested by {requester})");
    }

    private object Get(Binding binding) {
      if (binding.HasInstance) {
        return binding.Instance;
      }
      if (!_beingCreated.Add(binding)) {
        throw new InvalidOperationException($"Circular dependency while creating {binding.BoundType.FullName}");
      }
      try {
        var instance = binding.ProviderFunction != null ? binding.ProviderFunction()
            : binding.ProviderType != null ? GetFromProvider(binding)
            : Create(binding.ImplementationType, binding.BoundType);
        if (binding.Singleton) {
          binding.Instance = instance;
          binding.HasInstance = true;
        }
        return instance;
      } finally {
        _beingCreated.Remove(binding);
      }
    }

    private object GetFromProvider(Binding binding) {
      var provider = Create(binding.ProviderType, binding.BoundType);
      var getMethod = typeof(IProvider<>).MakeGenericType(binding.BoundType).GetMethod(nameof(IProvider<object>.Get));
      return getMethod.Invoke(provider, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    private object Create(Type type, Type boundType) {
      var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance);
      if (constructors.Length == 0) {
        constructors = type.GetConstructors(BindingFlags.NonPublic | BindingFlags.Instance);
      }
      if (type.IsAbstract || constructors.Length == 0) {
        throw new InvalidOperationException(
            $"Cannot create {type.FullName} (bound as {boundType.FullName}): bind it to a concrete class");
      }
      var constructor = constructors.OrderByDescending(candidate => candidate.GetParameters().Length).First();
      var arguments = constructor.GetParameters()
          .Select(parameter => Resolve(parameter.ParameterType, $"{type.FullName} constructor"))
          .ToArray();
      var instance = constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, arguments, null);
      Inject(instance);
      return instance;
    }

    private class Binding {
      public Type BoundType;
      public bool Multi;
      public Type ImplementationType;
      public Type ProviderType;
      public Func<object> ProviderFunction;
      public bool Singleton;
      public bool HasInstance;
      public object Instance;
    }

    private class BindingSyntax<T> : ISingleBindingSyntax<T>, IMultiBindingSyntax<T> {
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
        _binding.HasInstance = true;
        _binding.Singleton = true;
      }

      public void AsSingleton() {
        _binding.Singleton = true;
      }
    }
  }
}
