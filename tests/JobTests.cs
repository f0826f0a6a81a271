using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// Each test builds its scene through the game's scene registration, then plays it with the host's typed lines.
public class JobTests
{
    public JobTests()
    {
        Engine.Reset();
        Game.Register();
    }

    static string Scene => SceneManager.GetActiveScene().name;
    static PlayerMain Player => GameObject.Find("Player").GetComponent<PlayerMain>();
    static Vector3 At => Player.transform.position;
    static EnemySpawnerParent Spawner => GameObject.Find("SpawnerParent").GetComponent<EnemySpawnerParent>();
    static EnemyType1[] Zombies => GameObject.FindGameObjectsWithTag("Enemy").Select(z => z.GetComponent<EnemyType1>()).ToArray();

    static float Angle
    {
        get
        {
            var rotation = Player.gun.transform.rotation;
            return 2 * Mathf.Atan2(rotation.z, rotation.w) * Mathf.Rad2Deg;
        }
    }

    static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    static void Play(params string[] lines)
    {
        foreach (var line in lines)
            Game.Run(line);
    }

    // Moves the mouse this many pixels right of and above the gun.
    static void Aim(float right, float up)
    {
        var gun = Camera.main.WorldToScreenPoint(Player.gun.transform.position);
        Play($"mouse {gun.x + right} {gun.y + up}");
    }

    [Fact]
    public void StartMenuLoadsTheTutorialAfterItsTransitionAndQuits()
    {
        Load("StartMenu");
        Play("click StartGame", "wait 1000");
        Assert.True(GameObject.Find("StartMenu").GetComponent<Animator>().GetBool("startedGame"));
        Assert.Equal("StartMenu", Scene);
        Play("wait 25");
        Assert.Equal("TheTutorial", Scene);
        Load("StartMenu");
        Play("click QuitGame");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void WalkingMovesAndTurnsHimWithTheCameraAndBackgroundFollowing()
    {
        Load("SampleScene");
        Play("D 60");
        Assert.Equal(-6.3f, At.x, 2);
        Assert.True(Player.audioSources[13].isPlaying);
        Assert.InRange(Camera.main.transform.position.x, At.x - 1, At.x);
        Assert.Equal(0, Camera.main.transform.position.y);
        Assert.True(GameObject.Find("Background").transform.position.x > 0);
        Input.Hold(KeyCode.A);
        Engine.Frame();
        Assert.True(Player.GetComponent<Animator>().GetBool("isWalking"));
        Assert.True(Player.transform.localScale.x < 0);
        Assert.Equal(-1, Player.gun.transform.localScale.x);
    }

    [Fact]
    public void JumpingLiftsHimAndHeFallsBackWithNoNewJumpFor3Seconds()
    {
        Load("SampleScene");
        Play("Space");
        Assert.True(At.y > -3);
        Play("wait 60");
        Assert.Equal(-3, At.y, 3);
        Play("Space");
        Assert.Equal(-3, At.y, 3);
        Play("wait 130", "Space");
        Assert.True(At.y > -3);
    }

    [Fact]
    public void OnALadderWAndSClimbAndOffItHeFalls()
    {
        Load("Round3");
        Play("D 90");
        var body = Player.GetComponent<Rigidbody2D>();
        Assert.Equal(RigidbodyType2D.Kinematic, body.bodyType);
        Play("W 60");
        Assert.Equal(0, At.y, 1);
        Play("S 30");
        Assert.Equal(-1.5f, At.y, 1);
        Play("D 40", "wait 60");
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
        Assert.Equal(-3, At.y, 2);
    }

    [Fact]
    public void TheGunFollowsTheMouseWithinItsLimitsAndTheLaserEndsWhereItHits()
    {
        Load("SampleScene");
        Play("wait 300");
        Aim(300, -200);
        Assert.InRange(Angle, -35, -32);
        var end = GameObject.Find("Laser").GetComponent<LineRenderer>().GetPosition(1);
        Assert.Equal(-4, end.y, 2);
        Assert.True(end.x > At.x);
        Aim(-300, 200);
        Assert.Equal(40, Angle, 2);
    }

    [Fact]
    public void PistolFires12RoundsTwiceASecondClicksEmptyAndReloadsOnlyBelowFull()
    {
        Load("SampleScene");
        Play("R", "Mouse0", "Mouse0");
        Assert.Equal(11, Player.currentAmmo);
        Assert.Single(Object.FindObjectsOfType<BulletProjectile>());
        for (int i = 0; i < 11; i++)
            Play("wait 30", "Mouse0");
        Assert.Equal(0, Player.currentAmmo);
        Play("wait 30", "Mouse0");
        Assert.True(Player.audioSources[2].isPlaying);
        Play("R", "wait 100");
        Assert.Equal(0, Player.currentAmmo);
        Play("wait 30");
        Assert.Equal(12, Player.currentAmmo);
    }

    [Fact]
    public void ShotgunFiresThreePelletsWithRecoilAndReloadsInASecond()
    {
        Load("SampleScene");
        Play("D 95", "E");
        Assert.Equal(PlayerMain.weapon.SHOTGUN, Player.currentGun);
        var x = At.x;
        Play("Mouse0", "wait 30");
        Assert.Equal(3, Object.FindObjectsOfType<BulletProjectile>().Length);
        Assert.True(At.x < x);
        Assert.Equal(5, Player.currentAmmo);
        Play("R", "wait 50");
        Assert.Equal(5, Player.currentAmmo);
        Play("wait 15");
        Assert.Equal(6, Player.currentAmmo);
    }

    [Fact]
    public void MinigunWindsUpFiresUntilEmptyThenThePistolPickupRefills()
    {
        Load("SampleScene");
        Spawner.gameObject.SetActive(false);
        Play("Mouse0", "D 135", "E");
        Assert.Equal(PlayerMain.weapon.MINIGUN, Player.currentGun);
        Play("Mouse0 70");
        Assert.Equal(200, Player.minigunMagazine);
        Play("Mouse0 100");
        Assert.InRange(Player.minigunMagazine, 194, 197);
        Play("Mouse0 1500");
        Assert.Equal(PlayerMain.weapon.PISTOL, Player.currentGun);
        Assert.Same(Player.pistolSprite, Player.gun.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(new Vector3(7, 0.8f, 0), GameObject.Find("Barrel1").transform.localPosition);
        Assert.Equal(11, Player.currentAmmo);
        Play("A 80", "E");
        Assert.Equal(12, Player.currentAmmo);
    }

    [Fact]
    public void BulletsFlyAlongTheBarrelAndHitBodiesForOneAndHeadsToKill()
    {
        Load("SampleScene");
        var zombie = Zombies.Single();
        Aim(300, 300);
        Play("Mouse0");
        var bullet = Object.FindObjectsOfType<BulletProjectile>().Single().transform;
        var (start, direction) = (bullet.position, bullet.right);
        Play("wait 30");
        Assert.True(direction.y > 0.5f);
        Assert.Equal(start.x + direction.x * 15, bullet.position.x, 2);
        Assert.Equal(start.y + direction.y * 15, bullet.position.y, 2);
        Play("wait 155");
        Assert.Empty(Object.FindObjectsOfType<BulletProjectile>());

        Aim(500, 0);
        zombie.transform.position = At + new Vector3(4, 0, 0);
        Play("Mouse0", "wait 10");
        Assert.Equal(2, zombie.HP);
        zombie.transform.position = At + new Vector3(4, -0.74f, 0);
        Play("wait 30", "Mouse0", "wait 10");
        Assert.Equal(150, Player.score);
        Assert.False(zombie.gameObject.activeInHierarchy);
    }

    [Fact]
    public void ZombiesWalkToHimAndAtNoHPScoreAreCountedAndGo()
    {
        Load("SampleScene");
        var zombie = Zombies.Single();
        var distance = Math.Abs(zombie.transform.position.x - At.x);
        Play("wait 30");
        Assert.True(Math.Abs(zombie.transform.position.x - At.x) < distance);
        Assert.Equal(zombie.transform.position.x < At.x, zombie.ZombieSprite.flipX);
        zombie.HP = 0;
        Play("wait 1");
        Assert.Equal(100, Player.score);
        Assert.Equal(1, Spawner.KillCount);
        Assert.False(zombie.gameObject.activeInHierarchy);
    }

    [Fact]
    public void AZombieThatReachesHimCostsAHeartAndPastTheLastGameOverLoads()
    {
        Load("SampleScene");
        var zombie = Zombies.Single();
        zombie.transform.position = At + new Vector3(2, 0, 0);
        Play("wait 60");
        Assert.Equal(2, Player.health);
        Assert.True(Player.effectAnim.GetBool("Hit1"));
        for (int health = 1; health >= 0; health--)
        {
            zombie.transform.position += new Vector3(5, 0, 0);
            Play("wait 1");
            zombie.transform.position = At;
            Play("wait 1");
            Assert.Equal(health, Player.health);
        }
        Assert.True(Player.bloodSplatImage.activeSelf);
        Assert.True(Player.audioSources[10].isPlaying);
        zombie.transform.position += new Vector3(5, 0, 0);
        Play("wait 1");
        zombie.transform.position = At;
        Play("wait 2");
        Assert.Equal("GameOver", Scene);
    }

    [Fact]
    public void AMedkitHealsAHeartBelowThreeAndIsUsedUp()
    {
        Load("TheTutorial");
        Assert.Equal(2, Player.health);
        Play("D 170");
        Assert.Equal(3, Player.health);
        Assert.Null(GameObject.FindGameObjectWithTag("medkitPickup"));
        Load("SampleScene");
        Play("D 220");
        Assert.Equal(3, Player.health);
        Assert.Null(GameObject.FindGameObjectWithTag("medkitPickup"));
    }

    [Fact]
    public void InvincibilityIsStoredSpentForFiveHarmlessSecondsOrSpentAtOnceWhenOneIsStored()
    {
        Load("Round3");
        Play("E");
        Assert.Same(Player.invincibilityPowerUpGO, Player.powerInventory);
        Assert.True(Player.ui.invincibilityPowerupIcon.activeSelf);
        Play("Q");
        Assert.Equal(PlayerMain.powerUpStates.INVINCIBLE, Player.powerUpState);
        Assert.False(Player.ui.invincibilityPowerupIcon.activeSelf);
        Zombies.Single().transform.position = At;
        Play("wait 280");
        Assert.Equal(3, Player.health);
        Assert.Equal(PlayerMain.powerUpStates.INVINCIBLE, Player.powerUpState);
        Play("wait 20");
        Assert.Equal(PlayerMain.powerUpStates.NORMAL, Player.powerUpState);

        var pickup = Zombies[0].Drop3;
        for (int i = 0; i < 2; i++)
        {
            Object.Instantiate(pickup, At, Quaternion.identity);
            Play("wait 1", "E");
        }
        Assert.Equal(PlayerMain.powerUpStates.INVINCIBLE, Player.powerUpState);
        Assert.Same(Player.invincibilityPowerUpGO, Player.powerInventory);
    }

    [Fact]
    public void WavesSpawnUpToTheirSizeAndWhenAllAreKilledTheNextIsAQuarterLarger()
    {
        Load("SampleScene");
        Assert.Single(Zombies);
        Play("wait 560");
        Assert.Equal(4, Zombies.Length);
        foreach (var zombie in Zombies)
            zombie.transform.position = new Vector3(100, -3, 0);
        Play("wait 200");
        Assert.Equal(4, Zombies.Length);
        foreach (var zombie in Zombies)
            zombie.HP = 0;
        Play("wait 2");
        Assert.Equal(2, Spawner.waveCount);
        Assert.Equal(5, Spawner.maxSpawnsPerWave);
        Assert.Single(Zombies);
    }

    [Fact]
    public void ExitsLeadOnInOrderWithTheScoreOnlyAfterWave3ExceptTheTutorials()
    {
        Load("TheTutorial");
        Player.score = 300;
        Play("D 320", "wait 80");
        Assert.Equal("SampleScene", Scene);
        Assert.Equal(300, Player.score);
        Assert.Equal(-9.3f, At.x, 2);
        Play("D 350", "wait 2");
        Assert.Equal("SampleScene", Scene);
        Spawner.waveCount = 4;
        Play("A 10", "D 10");
        Assert.Equal("Round2", Scene);
        Assert.Equal(300, Player.score);
        foreach (var next in new[] { "Round3", "TheSewers", "TheSewersRound2", "TheSewersRound3", "SampleScene" })
        {
            Spawner.waveCount = 4;
            Spawner.LevelSwitcher();
            Play("wait 1");
            Assert.Equal(next, Scene);
            Assert.Equal(next.EndsWith("Round3") ? 0 : -9.3f, At.x, 2);
        }
    }

    [Fact]
    public void TheHUDShowsScoreAmmoAndWaveAndBulletImagesAtSixOrFewerAndQuits()
    {
        Load("SampleScene");
        var ui = Player.ui;
        Assert.Equal(new[] { "0", "12", "1" }, new[] { ui.scoreText.text, ui.ammoText.text, ui.waveText.text });
        for (int i = 0; i < 6; i++)
            Play("Mouse0", "wait 30");
        Assert.False(ui.ammoTextGO.activeSelf);
        Assert.True(ui.ammoImageGO.activeSelf);
        Assert.Equal(6, ui.pistolBullets.Count(b => b.activeSelf));
        Play("click QuitGame");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void GameOverShowsTheSavedScoreRestartsTheTutorialAtZeroAndQuits()
    {
        Load("SampleScene");
        Player.score = 450;
        Player.health = 0;
        Player.decreaseHealth();
        Play("wait 1");
        Assert.Equal("450", GameObject.Find("Score").GetComponent<UnityEngine.UI.Text>().text);
        Play("click RestartGame");
        Assert.Equal("TheTutorial", Scene);
        Assert.Equal(0, Player.scoreSaver.playerScore);
        Play("click QuitGame");
        Assert.True(Application.hasQuit);
    }
}
