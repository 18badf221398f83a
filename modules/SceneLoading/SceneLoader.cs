namespace Timberborn.SceneLoading
{
  public class SceneLoader
  {
    private static readonly string ErrorSceneName = "ErrorScene";

    private readonly object _sceneParameters;

    /// <summary>
    /// The scene last asked for: the engine stand-in has no scenes to switch to.
    /// </summary>
    public string RequestedScene { get; private set; }

    public SceneLoader(object sceneParameters) => _sceneParameters = sceneParameters;

    public T GetSceneParameters<T>() => (T)_sceneParameters;

    public void ShowErrorInfo() => RequestedScene = ErrorSceneName;
  }
}
