using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is global: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene of the example with no saved preferences and no input held.
/// </summary>
public abstract class SceneTest
{
    protected static void Load(string scene)
    {
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "scene-test-prefs.txt");
        File.Delete(PlayerPrefs.file);
        Input.axes.Clear();
        Application.hasQuit = false;
        Scenes.Register();
        Engine.Load(scene);
    }

    protected static Vector3 Position(string name)
    {
        return GameObject.Find(name).transform.position;
    }

    protected static Animator Animator(string name)
    {
        return GameObject.Find(name).GetComponent<Animator>();
    }
}
