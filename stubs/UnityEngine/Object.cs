// Stand-in for the engine's UnityEngine.Object: names, destroyed-as-null, Destroy and Instantiate.
namespace UnityEngine
{
  public class Object
  {
    internal bool _destroying;
    internal bool _destroyed;
    private string _name = "";

    public virtual string name
    {
      get => _name;
      set => _name = value;
    }

    public static implicit operator bool(Object exists) => !IsNull(exists);

    public static bool operator ==(Object x, Object y)
    {
      bool xNull = IsNull(x);
      bool yNull = IsNull(y);
      return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
    }

    public static bool operator !=(Object x, Object y) => !(x == y);

    public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

    public override int GetHashCode() => base.GetHashCode();

    public override string ToString() => $"{name} ({GetType().FullName})";

    public static void Destroy(Object obj) => EngineLoop.Destroy(obj);

    public static T Instantiate<T>(T original) where T : Object =>
      (T)ObjectCloner.Clone(original, null, false, null, null);

    public static T Instantiate<T>(T original, Transform parent) where T : Object =>
      (T)ObjectCloner.Clone(original, parent, true, null, null);

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent)
      where T : Object =>
      (T)ObjectCloner.Clone(original, parent, true, position, rotation);

    internal Object ShallowCopy() => (Object)MemberwiseClone();

    private static bool IsNull(Object o) => ReferenceEquals(o, null) || o._destroyed;
  }
}
