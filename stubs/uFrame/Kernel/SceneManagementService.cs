// Replaces uFrame's part Kernel (scenes): the scene commands and the service that loads and unloads scenes.
using UniRx;
using UnityEngine.SceneManagement;

namespace uFrame.Kernel
{
    public interface ISceneSettings { }

    public class LoadSceneCommand
    {
        public string SceneName { get; set; }
    }

    public class UnloadSceneCommand
    {
        public string SceneName { get; set; }
    }

    /// <summary>Loads the named scene additively beside the kernel's, and unloads it.</summary>
    public class SceneManagementService : SystemServiceMonoBehavior
    {
        public override void Setup()
        {
            base.Setup();
            OnEvent<LoadSceneCommand>().Subscribe(c => SceneManager.LoadSceneAsync(c.SceneName, LoadSceneMode.Additive)).DisposeWith(this);
            OnEvent<UnloadSceneCommand>().Subscribe(c => SceneManager.UnloadSceneAsync(c.SceneName)).DisposeWith(this);
        }
    }
}
