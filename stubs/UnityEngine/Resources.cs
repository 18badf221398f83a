// Stand-in for the engine's Resources: loads Resources/<path>.* beside the running assembly.
using System;
using System.IO;
using System.Linq;
using UnityEngine.UIElements;

namespace UnityEngine
{
  public static class Resources
  {
    public static T Load<T>(string path) where T : Object
    {
      string fullPath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
      string directory = Path.GetDirectoryName(fullPath);
      string stem = Path.GetFileName(fullPath);
      if (!Directory.Exists(directory))
      {
        return null;
      }
      foreach (string file in Directory.GetFiles(directory, stem + ".*").OrderBy(f => f, StringComparer.Ordinal))
      {
        if (Path.GetFileNameWithoutExtension(file) != stem)
        {
          continue;
        }
        bool isUxml = Path.GetExtension(file) == ".uxml";
        Object asset = isUxml && typeof(T).IsAssignableFrom(typeof(VisualTreeAsset))
          ? new VisualTreeAsset(File.ReadAllText(file))
          : !isUxml && typeof(T).IsAssignableFrom(typeof(TextAsset))
            ? new TextAsset(File.ReadAllText(file))
            : null;
        if (asset != null)
        {
          asset.name = stem;
          return (T)asset;
        }
      }
      return null;
    }
  }
}
