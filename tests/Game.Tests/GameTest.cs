using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in is one global state: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh engine with nothing saved and builds its scenes through the start's
/// own scene code; it fails if any script threw meanwhile.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        Advertisement.Requests.Clear();
        IAPManager.isRelive = false;
        PowerUp_Magnet.isMagnet = false;
        TrainMove_Fast.MoveTrainFast = false;
        TrainMove_Slow.MoveTrainSlow = false;
        Bus_Move_fast.MoveBus = false;
        Bus_Move_Slow.MoveBusSlow = false;
        Scenes.Install();
        UnityEngine.Random.InitState(1);
    }

    public void Dispose()
    {
        Assert.Empty(Host.Exceptions);
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Host.Frame(1f / 60f);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Run(command);
        }
    }

    /// <summary>The run scene with the runner started, as its play button does.</summary>
    protected static PlayerMotor StartRun()
    {
        Load("Game - Bug");
        Do("press PlayButton");
        return Runner;
    }

    protected static PlayerMotor Runner
    {
        get { return Object.FindObjectOfType<PlayerMotor>(); }
    }

    protected static GameManager Game
    {
        get { return GameManager.Instance; }
    }

    /// <summary>Any object of the loaded scenes, active or not.</summary>
    protected static GameObject Obj(string name)
    {
        return Host.AllObjects.First(o => o.name == name);
    }

    protected static bool Active(string name)
    {
        return Obj(name).activeInHierarchy;
    }

    protected static string Text(string name)
    {
        return Obj(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    /// <summary>Puts the named object in the runner's lane, the given distance ahead.</summary>
    protected static void PutAhead(string name, float distance)
    {
        Vector3 runner = Runner.transform.position;
        Transform target = Obj(name).transform;
        target.position = new Vector3(runner.x, target.position.y, runner.z + distance);
    }

    protected static string ActiveScene
    {
        get { return SceneManager.GetActiveScene().name; }
    }
}
