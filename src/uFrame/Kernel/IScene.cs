using System;
using System.Collections;

namespace uFrame.Kernel
{
    /// <summary>
    /// uFrame Scene Contract
    /// </summary>
    public interface IScene
    {
        string Name { get; set; }
        /// <summary>
        /// The leading underscore is part of the contract name, and implementers must match it.
        /// </summary>
        ISceneSettings _SettingsObject { get; set; }
    }


    /// <summary>
    /// Loads IScene component
    /// </summary>
    public interface ISceneLoader
    {
        /// <summary>
        /// Scene type or base scene type your loader is for.
        /// </summary>
        Type SceneType { get; }

        /// <summary>
        /// Creates Monobehaviours and connects component events.  This happens after prefab is instatiated, but before OnCreated of components is invoked.
        /// </summary>
        /// <param name="scene"></param>
        /// <param name="progressDelegate">Progress of the passed IEnumerator</param>
        /// <returns></returns>
        IEnumerator Load(object scene, Action<float, string> progressDelegate);

        /// <summary>
        /// Should destroy Monobehaviours, but keep logic
        /// </summary>
        /// <param name="scene"></param>
        IEnumerator Unload(object scene, Action<float, string> progressDelegate);
    }
}
