// Stand-in for the engine's Resources: loads Resources/<path>.* beside the running assembly.
using System;
using System.IO;
using System.Linq;
using UnityEngine.UIElements;

namespace UnityEngine
{
  public static class Resources
  {
    // A .uxml file loads as a VisualTreeAsset, any other as a TextAsset.
    public static T Load<T>(string path) where T : Object
    {
      string fullPath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
      string directory = Path.GetDirectoryName(fullPath);
      bool uxml = typeof(T) == typeof(VisualTreeAsset);
      string file = Directory.Exists(directory)
        ? Directory.GetFiles(directory, Path.GetFileName(fullPath) + ".*")
          .FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(fullPath)
                               && (Path.GetExtension(f) == ".uxml") == uxml)
        : null;
      if (file == null)
      {
        return null;
      }
      string text = File.ReadAllText(file);
      return (T)(uxml ? new VisualTreeAsset(text) : (Object)new TextAsset(text));
    }
  }
}
