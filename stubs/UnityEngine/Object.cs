// Stand-in for the engine's UnityEngine.Object: names, destroyed-as-null, Destroy and Instantiate.
namespace UnityEngine
{
  public class Object
  {
    internal bool _destroyed;

    public virtual string name { get; set; } = "";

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

    /// <summary>
    /// A component argument throws InvalidCastException in this stub, while Unity's Destroy removes
    /// just that component.
    /// </summary>
    public static void Destroy(Object obj) => EngineLoop.Destroy((GameObject)obj);

    public static T Instantiate<T>(T original, Transform parent) where T : Object =>
      (T)(Object)ObjectCloner.Clone(original as GameObject, parent, null, Quaternion.identity);

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent)
      where T : Object =>
      (T)(Object)ObjectCloner.Clone(original as GameObject, parent, position, rotation);

    private static bool IsNull(Object o) => ReferenceEquals(o, null) || o._destroyed;
  }
}
