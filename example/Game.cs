using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The start: plays Unity's part, loading the first scene of the build, then playing a player's lines from standard input.
Game.Register();
// LoadScene only records the index; the StartMenu is built by the frame that follows, so Status
// before that frame would show no scene name.
SceneManager.LoadScene(0);
Engine.Frame();
Console.WriteLine(Game.Status());
// Input ends at end of stream, or as soon as some frame has called Application.Quit.
for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;)
    Console.WriteLine(Game.Run(line));

// The scenes of the build, and the assets that they share, as Unity would hold them.
public static class Game
{
    static GameObject bullet, shotgunBullet, minigunBullet, invincibilityPowerUp, adrenalinePowerUp;
    static GameObject[] pickups;
    static EnemyType1 zombie;
    static ScoreSaver scoreSaver;

    public static void Register()
    {
        // The templates hang under one inactive root, so they get no Update and are not returned
        // by Find or FindObjectsOfType. DontDestroyOnLoad keeps that root, and so its children,
        // when a scene load removes every other root.
        var assets = Make("Assets");
        assets.SetActive(false);
        Object.DontDestroyOnLoad(assets);
        bullet = Box(Make("Bullet", assets), 0.2f, 0.2f, true);
        bullet.AddComponent<BulletProjectile>();
        // Both copies carry the same trigger box and BulletProjectile and keep the name "Bullet";
        // they differ only through the fields each weapon's script sets.
        shotgunBullet = Object.Instantiate(bullet, assets.transform);
        minigunBullet = Object.Instantiate(bullet, assets.transform);
        // Each pickup's tag is its name, and the index order matters: Drop1 is pickups[4]
        // (medkit), Drop2 pickups[1] (shotgun), Drop3 pickups[3] (invincible).
        pickups = new[] { "pistolPickup", "shotgunPickup", "minigunPickup", "invinciblePickup", "medkitPickup" }
            .Select(tag => Box(Make(tag, assets, 0, 0, tag), 0.6f, 0.6f, true)).ToArray();
        zombie = Box(Make("Zombie", assets, 0, 0, "Enemy"), 1, 1.6f, true).AddComponent<EnemyType1>();
        // The head is a child trigger one unit above the zombie's origin with its own "Head" tag,
        // separate from the body's "Enemy" tag.
        Box(Make("Head", zombie.gameObject, 0, 1, "Head"), 0.6f, 0.4f, true);
        zombie.Speed = 1.5f;
        zombie.HP = 3;
        zombie.Drop1 = pickups[4];
        zombie.Drop2 = pickups[1];
        zombie.Drop3 = pickups[3];
        zombie.ZombieSprite = zombie.gameObject.AddComponent<SpriteRenderer>();
        zombie.gameObject.AddComponent<Animator>();
        invincibilityPowerUp = Make("Invincibility", assets);
        adrenalinePowerUp = Make("Adrenaline", assets);
        scoreSaver = Make("ScoreSaver", assets).AddComponent<ScoreSaver>();

        SceneManager.AddToBuild("StartMenu", () =>
        {
            var menu = Make("StartMenu");
            menu.AddComponent<StartMenu>().anim = menu.AddComponent<Animator>();
        });
        foreach (var level in new[] { "TheTutorial", "SampleScene", "Round2", "Round3", "TheSewers", "TheSewersRound2", "TheSewersRound3" })
            SceneManager.AddToBuild(level, Level);
        SceneManager.AddToBuild("GameOver", () =>
        {
            var screen = Make("GameOverScreen").AddComponent<GameOverScreen>();
            screen.gameOverText = Make("Score", screen.gameObject).AddComponent<Text>();
            screen.scoreSaver = scoreSaver;
        });
    }

    // The tutorial and the six levels: the street, the player with his gun, the camera, the spawners, the UI and what lies on his way.
    static void Level()
    {
        Box(Make("Ground", null, 0, -5), 200, 2, false);
        var player = Box(Make("Player", null, 0, 0, "Player"), 1, 2, false);
        // This scale shrinks every child offset: the gun at local (1, 0.5) sits at (0.2, 0.1) from
        // the player, and Barrel1 at (1+7, 0.5+0.8)*0.2 = (1.6, 0.26) while the gun is unrotated.
        player.transform.localScale = new Vector3(0.2f, 0.2f, 1);
        var main = player.AddComponent<PlayerMain>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<EnemyType1ATTACKCODE>().player = player;
        main.audioSources = Enumerable.Range(0, 14).Select(i => player.AddComponent<AudioSource>()).ToArray();
        main.gun = Make("Gun", player, 1, 0.5f);
        main.gun.AddComponent<SpriteRenderer>();
        Make("Barrel1", main.gun, 7, 0.8f);
        // Barrel2 and Barrel3 are tilted 8 degrees up and down from Barrel1, so shots fired along
        // their directions fan out.
        Make("Barrel2", main.gun, 7, 1.3f).transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 8));
        Make("Barrel3", main.gun, 7, 0.3f).transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -8));
        var laser = Make("Laser", main.gun, 4.5f, 0.38f);
        laser.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -90));
        laser.AddComponent<LineRenderer>();
        laser.AddComponent<GunLaser>();
        main.bullet = bullet;
        main.shotgunBullet = shotgunBullet;
        main.minigunBullet = minigunBullet;
        main.pistolSprite = new Sprite();
        main.shotgunSprite = new Sprite();
        main.minigunSprite = new Sprite();
        main.invincibilityPowerUpGO = invincibilityPowerUp;
        main.adrenalinePowerUpGO = adrenalinePowerUp;
        main.scoreSaver = scoreSaver;

        var camera = Make("Main Camera", null, 0, 0, "MainCamera");
        // The camera is 10 units behind the plane; the stub camera keeps that z offset and
        // otherwise maps x and y straight to the screen.
        camera.transform.localPosition = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>().player = main;
        main.camAnim = camera.AddComponent<Animator>();
        var background = Make("Background");
        var parallax = background.AddComponent<BackgroundParallax>();
        parallax.player = main;
        parallax.background = background;

        var spawner = Make("SpawnerParent", null, 0, 0, "SpawnerHandler").AddComponent<EnemySpawnerParent>();
        spawner.maxTimeToSpawn = 180;
        spawner.maxSpawnsPerWave = 4;
        spawner.player = main;
        // Two spawners mirror each other at x = -25 and x = 25; CountinParent gives each its index
        // 0 or 1 under the shared parent.
        for (int i = 0; i < 2; i++)
        {
            var zombieSpawner = Make("Spawner" + i, spawner.gameObject, i == 0 ? -25 : 25, -3, "Spawner").AddComponent<EnemySpawner>();
            zombieSpawner.ZombiesToSpawn = zombie;
            zombieSpawner.CountinParent = i;
        }

        var ui = Make("UI").AddComponent<UI>();
        ui.player = main;
        ui.spawner = spawner;
        ui.scoreText = Make("Score", ui.gameObject).AddComponent<Text>();
        ui.ammoText = Make("Ammo", ui.gameObject).AddComponent<Text>();
        ui.waveText = Make("Wave", ui.gameObject).AddComponent<Text>();
        ui.ammoTextGO = ui.ammoText.gameObject;
        ui.waveTextGO = ui.waveText.gameObject;
        ui.ammoImageGO = Make("PistolBullets", ui.gameObject);
        // Twelve pistol rounds and six shotgun shells are shown as separate child objects under
        // their group objects.
        ui.pistolBullets = Enumerable.Range(0, 12).Select(i => Make("PistolBullet", ui.ammoImageGO)).ToArray();
        ui.shotgunImageGO = Make("ShotgunShells", ui.gameObject);
        ui.shotgunBullets = Enumerable.Range(0, 6).Select(i => Make("ShotgunShell", ui.shotgunImageGO)).ToArray();
        ui.invincibilityPowerupIcon = Make("InvincibilityIcon", ui.gameObject);
        ui.adrenalinePowerupIcon = Make("AdrenalineIcon", ui.gameObject);
        main.ui = ui;
        main.healthSlider = Make("Hearts", ui.gameObject).AddComponent<Slider>();
        main.effectAnim = Make("Effects", ui.gameObject).AddComponent<Animator>();
        main.bloodSplatImage = Make("BloodSplat", ui.gameObject);

        // The five pickup copies become roots in a row at x = -6, -4, -2, 0, 2, y = -3.5, so they
        // take part in the scene, unlike their inactive templates.
        for (int i = 0; i < pickups.Length; i++)
            Object.Instantiate(pickups[i], new Vector3(-6 + 2 * i, -3.5f, 0), Quaternion.identity);
        // The ladder and exit are found by tag ("Climbable", "LevelChange"), placed past the
        // pickups at x = 5 and x = 9.
        Box(Make("Ladder", null, 5, 0, "Climbable"), 1, 10, true);
        Box(Make("Exit", null, 9, -3, "LevelChange"), 1, 4, true);
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        // worldPositionStays is false, so the x and y given below are offsets in the parent's
        // space; with a null parent the object becomes a root.
        obj.transform.SetParent(parent?.transform, false);
        obj.transform.localPosition = new Vector3(x, y, 0);
        return obj;
    }

    static GameObject Box(GameObject obj, float width, float height, bool trigger)
    {
        var box = obj.AddComponent<Collider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return obj;
    }

    // One line of input: KEYS [N] (KeyCode names joined by +), wait N, mouse X Y, or click NAME; then what the screen shows.
    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return Status();
        switch (words[0])
        {
            case "wait":
                Frames(int.Parse(words[1]));
                break;
            case "mouse":
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                Frames(1);
                break;
            case "click":
                foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                    behaviour.GetType().GetMethod(words[1], Type.EmptyTypes)?.Invoke(behaviour, null);
                Frames(1);
                break;
            default:
                Input.Hold(words[0].Split('+').Select(Enum.Parse<KeyCode>).ToArray());
                Frames(words.Length > 1 ? int.Parse(words[1]) : 1);
                Input.Hold();
                Frames(1);
                break;
        }
        return Status();
    }

    static void Frames(int count)
    {
        // Stops early once Quit has been called, so no frame runs after the game has ended.
        for (int i = 0; i < count && !Application.hasQuit; i++)
            Engine.Frame();
    }

    // The scene and its texts; where there is a player, where he is and what he holds.
    public static string Status()
    {
        // The scene name is followed by every active Text as name:text; the player part is added
        // only while an active object named "Player" exists.
        var status = SceneManager.GetActiveScene().name + string.Concat(Object.FindObjectsOfType<Text>().Select(t => $" {t.gameObject.name}:{t.text}"));
        var player = GameObject.Find("Player")?.GetComponent<PlayerMain>();
        if (player == null)
            return status;
        var at = player.transform.position;
        var gun = player.gun.transform.rotation;
        var laser = GameObject.Find("Laser").GetComponent<LineRenderer>().GetPosition(1);
        // For a rotation about z alone, z = sin(a/2) and w = cos(a/2), so 2*atan2(z, w) gives a
        // back in degrees: a 90-degree turn has z = w = 0.707, atan2 gives 45, doubled 90. Laser
        // position 1 is the line's far end.
        return status + $" | player {at.x:0.00},{at.y:0.00} camera {Camera.main.transform.position.x:0.00} health {player.health}"
            + $" | {player.currentGun} at {2 * Mathf.Atan2(gun.z, gun.w) * Mathf.Rad2Deg:0} laser to {laser.x:0.00},{laser.y:0.00} ammo {player.currentAmmo}"
            + $" | {player.powerUpState} holding {player.powerInventory?.name ?? "nothing"} | zombies {GameObject.FindGameObjectsWithTag("Enemy").Length}";
    }
}
