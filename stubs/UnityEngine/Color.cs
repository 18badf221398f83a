// Stand-in for the engine's Color.
namespace UnityEngine
{
  public struct Color
  {
    public float r;
    public float g;
    public float b;
    public float a;

    public Color(float r, float g, float b)
    {
      this.r = r;
      this.g = g;
      this.b = b;
      a = 1f;
    }
  }
}
