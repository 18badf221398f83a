/*
 * Opens a folder path through Unity by first converting it to a URI.
 */
using System;
using UnityEngine;

namespace Timberborn.Common
{
  public class ExplorerOpener
  {
    public void OpenDirectory(string path) => Application.OpenURL(new Uri(path).AbsoluteUri);
  }
}
