// Stand-in for the engine's SystemLanguage.
namespace UnityEngine
{
  public enum SystemLanguage
  {
    English, French, German, Italian, Japanese, Korean, Polish, Portuguese, Russian, Spanish, ChineseSimplified, Unknown
  }
}
