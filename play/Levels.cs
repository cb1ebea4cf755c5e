/*
 * Builds the Menu and Game scenes in code. Register puts both builders into Engine.Levels, and
 * Application.LoadLevel later calls one of them to fill a freshly emptied scene. Make, Box, Bird
 * and Button create bare objects carrying colliders, bodies or the level-loading script. Game
 * links the player script on the camera to its spawners, texts and game-over panel. It also hands
 * the duck and the cloud to Engine.Asset, so they exist only as prefabs for Instantiate.
 */
using RoadCrossing;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes, built in code as the engine would load them from the build settings.
/// Blank objects stand where the art would be.
/// </summary>
public static class Levels
{
    public static void Register()
    {
        Engine.Levels["Menu"] = Menu;
        Engine.Levels["Game"] = Game;
    }

    static GameObject Make(string name, float x, float y, Transform parent = null)
    {
        // The object is parented before it is placed. The parent setter keeps world position and
        // the position setter subtracts the parent's, so the given x and y end up as the world
        // position even under a parent.
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, 0);
        return go;
    }

    static void Box(string name, float x, float y, float width, float height, bool trigger = false)
    {
        var box = Make(name, x, y).AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, 1);
        box.isTrigger = trigger;
    }

    /// <summary>The camera sees x from -4.67 to 4.67 and y from -1 to 6; the walls close that in.</summary>
    static GameObject Scenery()
    {
        var cam = Make("Main Camera", 0, 2.5f);
        cam.transform.position = new Vector3(0, 2.5f, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>().orthographicSize = 3.5f;
        Box("Cube1", -5, 2.5f, 1, 9);
        Box("Cube2", 5, 2.5f, 1, 9);
        Box("Top", 0, 6.5f, 11, 1);
        Box("Bottom", 0, -0.5f, 11, 1);
        return cam;
    }

    static GameObject Bird(string name, float x, float y)
    {
        var bird = Make(name, x, y);
        // Gravity is off, so the bird keeps whatever velocity it is given until some script
        // switches gravity on.
        bird.AddComponent<Rigidbody>().useGravity = false;
        bird.AddComponent<BoxCollider>();
        return bird;
    }

    static GameObject Button(string name, float x, float y, Transform parent = null)
    {
        var button = Make(name, x, y, parent);
        button.AddComponent<RCGLoadLevel>();
        // A blank placeholder for the click sound: a tenth of a second of silence.
        button.AddComponent<AudioSource>().clip = AudioClip.Create("Click", 4410, 1, 44100, false, false);
        return button;
    }

    static void Menu()
    {
        Scenery();
        var start = Make("StartText", 0, 3);
        start.AddComponent<Text>();
        start.AddComponent<Flashscript>();
        Button("StartButton", 0, 3);
        Make("ExitGame", 0, 0).AddComponent<ExitGame>();
        Bird("Ball2", 0, 2).AddComponent<Ball2>();
    }

    static void Game()
    {
        var cam = Scenery();
        cam.AddComponent<AudioSource>();
        var player = cam.AddComponent<PlayerInput>();
        // A trigger spanning y from -3 to -2, below the Bottom wall and out of view. A bird whose
        // own box has become a trigger passes through Bottom without a bounce and can reach it.
        Box("Cube5", 0, -2.5f, 11, 1, true);

        var duck = Bird("Duck", 0, 0);
        duck.tag = "ShootingObject";
        duck.AddComponent<Ball>();
        duck.AddComponent<CounterScript>().timeCount = 15;
        // The children are added in this order, so GetChild 0, 1 and 2 give Flying, Falling and
        // Caught. Of the three, only Flying starts active.
        Make("Flying", 0, 0, duck.transform).AddComponent<AudioSource>();
        Make("Falling", 0, 0, duck.transform).SetActive(false);
        Make("Caught", 0, 0, duck.transform).SetActive(false);
        // The duck is taken out of the scene only after its children are attached, so Asset
        // removes them as well.
        Engine.Asset(duck);
        var cloudPrefab = Make("Cloud", 0, 0);
        Engine.Asset(cloudPrefab);

        var intro = Make("DogIntro", 0, 0).AddComponent<DogIntro>();
        intro.timer = 3;
        // The dog intro and the player share the same first spawner object.
        intro.duck = player.swpam1 = Make("ObjectSpawner", -2, 1);
        player.swpam1.AddComponent<ObjectSpawner>().objectPrefab = duck.transform;
        player.swpam2 = Make("ObjectSpawner2", 0, 1);
        player.swpam2.AddComponent<ObjectSpawner2>().objectPrefab = duck.transform;
        player.swpam3 = Make("ObjectSpawner3", 2, 1);
        player.swpam3.AddComponent<ObjectSpawner3>().objectPrefab = duck.transform;
        // All three spawners start inactive, so their scripts neither start nor update, and
        // GameObject.Find misses them, until something activates them.
        foreach (var spawner in new[] { player.swpam1, player.swpam2, player.swpam3 })
        {
            spawner.AddComponent<AudioSource>();
            spawner.SetActive(false);
        }
        Make("Clouds", -4, 5.5f).AddComponent<cloud>().cloud1 = cloudPrefab.transform;

        player.bullet = Make("Bullet", -4, 5.8f).AddComponent<GUIText>();
        player.Scoretext = Make("Score", 4, 5.8f).AddComponent<GUIText>();
        player.target = Make("Target", 0, 2.5f);
        player.Doglaugh = Make("Doglaugh", 0, 0);
        player.Doglaugh.SetActive(false);
        var over = Make("GameOver", 0, 2.5f);
        Make("TextScore", 0, 3.5f, over.transform).AddComponent<Text>();
        Make("TextHighScore", 0, 2.5f, over.transform).AddComponent<Text>();
        Button("Button", 0, 1.5f, over.transform);
        // The panel is switched off after its children are added. The children stay active
        // themselves but are inactive in the hierarchy until the panel is shown.
        over.SetActive(false);
        player.GameOver = over.transform;
    }
}
