using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh: the example's scene, no saved prefs, the statics as at launch.
public abstract class SceneTest
{
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        File.Delete("PlayerPrefs.txt");
        menu.gameState = menu.score = menu.aliensKilled = menu.aliensLeft = 0;
        menu.lives = 3;
        System.Console.SetOut(output);
    }

    // Wave 0 at the title keeps its aliens from firing and diving.
    protected static string Start(int platform = 0, int wave = 4)
    {
        menu.waveNum = wave;
        Program.Build(platform);
        return Program.Status();
    }

    protected static string Run(params string[] commands)
    {
        string status = null;
        foreach (string command in commands)
            status = Program.Run(command);
        return status;
    }

    protected static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);
    protected static GameObject Ship => GameObject.Find("ship");
    protected static GameObject Controller => GameObject.Find("controller");

    // A fired shot of the player's placed on the target, then one fixed step.
    protected static string Shoot(GameObject target)
    {
        var shot = (GameObject)Object.Instantiate(Ship.GetComponent<playerCon>().myShot, target.transform.position, Quaternion.identity);
        shot.GetComponent<CapsuleCollider>().enabled = true;
        return Run("wait 0.05");
    }

    protected static GameObject AlienShotAt(Vector3 position) =>
        (GameObject)Object.Instantiate(Resources.Load("alienShot"), position, Quaternion.Euler(90f, 0f, 0f));
}
