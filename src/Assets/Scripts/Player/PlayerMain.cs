/*
 * Drives the player character each frame: keyboard movement, jumping and ladder climbing, mouse
 * aiming, and firing and reloading whichever of three guns is equipped. Each gun keeps its own
 * magazine and cooldown timer, and the active one is copied into currentAmmo every frame for the
 * UI to read. Trigger collisions raise grab flags for pickups, which the E key consumes, and they
 * also handle ladders, medkits and level exits. Health, power-up timers and heartbeat audio are
 * kept together through decreaseHealth, increaseHealth and manageHeartBeat. The score is carried
 * between scenes through scoreSaver.playerScore.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerMain : MonoBehaviour
{
    #region VARIABLES
    public int health; 
    public int score; 

    public float speed = 5f;
    /// <summary>
    /// The jump force and the cooldown in seconds before another jump is allowed; jumping does not
    /// check for ground.
    /// </summary>
    private float jumpThrust = 200f;
    private float jumpTimer = 3f;
    private float shotgunFireRate = 0.5f;
    /// <summary>
    /// Time in seconds between minigun rounds, and how long the trigger must be held before the
    /// minigun starts firing.
    /// </summary>
    private float minigunTimer = 0.1f;
    private float minigunWindTimer = 1.3f;
    private float pistolReloadTimer = 2f;
    private float shotgunReloadTimer = 1f;

    public enum weapon { PISTOL, MINIGUN, SHOTGUN}
    /// <summary>
    /// Rounds left in each gun; 12, 6 and 200 are also the full sizes restored by reloading or
    /// picking the gun up.
    /// </summary>
    private int pistolMagazine = 12;
    private int shotgunMagazine = 6;
    public int minigunMagazine = 200;

    private bool movingRight = true;
    private Rigidbody2D rb;
    private bool jumped;
    private float levelChangeTimer = 1.2f;

    /// <summary>
    /// Spawn points: startingPos is the default, and Start replaces it for the tutorial and the two
    /// round-3 scenes.
    /// </summary>
    private Vector3 startingPos = new Vector3(-9.3f, -3f, 0);
    private Vector3 tutorialStartingPos = new Vector3(-7.15f, -2.5f, 0);
    private Vector3 round3StartingPos = new Vector3(0, -3f, 0);


    public enum powerUpStates { NORMAL, INVINCIBLE, ADRENALINE }
    public bool facingRight = true;
    public weapon currentGun;
    public GameObject gun;
    public GameObject bullet;
    public GameObject shotgunBullet;
    public GameObject minigunBullet;
    /// <summary>
    /// Left at its default of 0, so the first pistol shot is not delayed; after each shot it is set
    /// to 0.5 seconds.
    /// </summary>
    private float pistolFireRate;
    /// <summary>
    /// Shared by the pistol and shotgun reload routines, and also blocks weapon pickups while true.
    /// </summary>
    private bool reloading;
    private bool minigunShooting;
    private bool startShootAudio;
    /// <summary>
    /// Copied each frame from the equipped gun's magazine so the UI can show a single count.
    /// </summary>
    public int currentAmmo;
    private float power = 50f;
    public Animator effectAnim;
    private bool pistolGrabbable;
    private bool shotgunGrabbable;
    private bool minigunGrabbable;
    private bool invincibleGrabbable; 
    /// <summary>
    /// The last pickup trigger entered; the E key destroys this object when it is grabbed.
    /// </summary>
    private GameObject mostRecentObject;
    /// <summary>
    /// Indexed from 0 to 13 in this class, so the array needs at least 14 entries.
    /// </summary>
    public AudioSource[] audioSources;
    public GameObject bloodSplatImage;
    private bool changingLevel;
    public bool inMotionRight;
    public bool inMotionLeft;
    public ScoreSaver scoreSaver;
    private bool climbing;
    private bool touchingFloor;

    public Animator camAnim;
    private Animator playerAnim;

    public UI ui; 
    public GameObject powerInventory; 
    public powerUpStates powerUpState;
    public GameObject invincibilityPowerUpGO;
    public GameObject adrenalinePowerUpGO;
    private float invincibilityTimer = 5f;
    private float adrenalineTimer = 5f; 

    public Sprite shotgunSprite;
    public Sprite minigunSprite;
    public Sprite pistolSprite;

    private GameObject laser;
    private GameObject barrel;

    private EnemySpawnerParent spawner;

    public int totalKills; 
    public Slider healthSlider;

    #endregion



    // Start is called before the first frame update
    void Start()
    {
        // The spawner is only looked up outside the tutorial. The LevelChange trigger relies on it
        // there.
        if (SceneManager.GetActiveScene().name != "TheTutorial")
        {
            spawner = GameObject.Find("SpawnerParent").GetComponent<EnemySpawnerParent>();
        }

        barrel = GameObject.Find("Barrel1");
        laser = GameObject.Find("Laser");
        
        // The tutorial zeroes the saved score; every other scene resumes from the saved score.
        if(SceneManager.GetActiveScene().name == "TheTutorial")
        {
            scoreSaver.playerScore = 0;
        } else
        {
            score = scoreSaver.playerScore;
        }

        this.transform.position = startingPos;
        switch (SceneManager.GetActiveScene().name)
        {
            case "TheTutorial":
                this.transform.position = tutorialStartingPos;
                break;
            case "Round3":
                this.transform.position = round3StartingPos;
                break;
            case "TheSewersRound3":
                this.transform.position = round3StartingPos;
                break;
        }
        

        bloodSplatImage.SetActive(false);

        // The tutorial starts at 2 health and other scenes at 3. The slider is set to match right
        // away.
        if (SceneManager.GetActiveScene().name != "TheTutorial")
        {
            health = 3;
        } else
        {
            health = 2;
        }


        healthSlider.value = health;
        rb = GetComponent<Rigidbody2D>();
        playerAnim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {   
        // Power-up timers, the floor check and level-change timing run before input is read.
        // Aiming runs before firing, so bullets spawn at this frame's barrel rotation.
        manageWalkingAudio();
        managePowerUps();
        checkFloor();

        if(changingLevel)
        {
            manageLevel();
        }

        PickUpGun();

        if(jumped)
        {
            checkJumpTimer();
        }

        
        pointGun();

        // FIRERATE
        pistolFireRate -= Time.deltaTime;
        shotgunFireRate -= Time.deltaTime;
        minigunTimer -= Time.deltaTime;

        // Ladder movement is in addition to normal walking, which still runs while climbing.
        if (climbing)
        {
            climbLadder();
        }

        //MOVEMENT
        if (Input.GetKey(KeyCode.D))
        {
            transform.position += transform.right * 3f * Time.deltaTime;
            playerAnim.SetBool("isWalking", true);
            movingRight = true;
            inMotionRight = true;
            facingRight = true;
            manageDirection();

        } else if (Input.GetKey(KeyCode.A))
        {
            transform.position += transform.right * -3f * Time.deltaTime;
            playerAnim.SetBool("isWalking", true);
            movingRight = false;
            inMotionLeft = true;
            facingRight = false;
            manageDirection();
        }
        
        // Releasing a key clears only its own motion flag. Walking audio stops once both flags are
        // false.
        if(Input.GetKeyUp(KeyCode.D))
        {
            playerAnim.SetBool("isWalking", false);
            inMotionRight = false;
        } else if (Input.GetKeyUp(KeyCode.A))
        {
            playerAnim.SetBool("isWalking", false);
            inMotionLeft = false;
        }
     
        //JUMP
        
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // One jump per cooldown: jumped stays true until checkJumpTimer has counted 3 seconds.
            if (jumped == false)
            {
                jumped = true;
                rb.AddForce(transform.up * jumpThrust);
            }
            
        }


        //SHOOT
        switch (currentGun)
        {
            case weapon.PISTOL:
                shootPistol();
                reloadPistol();
                break;

            case weapon.SHOTGUN:
                shootShotGun();
                reloadShotgun();
                break;

                case weapon.MINIGUN:
                shootMinigun();
                updateMinigun();
                break;

            default: return;
        }

        
    }

    private void checkJumpTimer()
    {
        // Counts down only while jumped is true, then resets to 3 and allows the next jump.
        jumpTimer -= Time.deltaTime;
        if(jumpTimer <= 0)
        {
            jumpTimer = 3;
            jumped = false;
        }
        
    }

    private void shootPistol()
    {
        // Copied before firing, so a shot taken this frame shows in the UI one frame later.
        currentAmmo = pistolMagazine;
        if (pistolFireRate <= 0)
        {

            // Fires on the click frame only, not while held. It needs a round and no reload in
            // progress. The bullet spawns at Barrel1's position and rotation, then the cooldown
            // starts.
            if (Input.GetKeyDown(KeyCode.Mouse0) && pistolMagazine >= 1 && !reloading)
            {
                camAnim.SetTrigger("ShootGun");

                audioSources[0].Play();
                pistolMagazine--;
                Instantiate(bullet, GameObject.Find("Barrel1").transform.position, GameObject.Find("Barrel1").transform.rotation);

                pistolFireRate = 0.5f;

            } else if (Input.GetKeyDown(KeyCode.Mouse0) && pistolMagazine <= 0)
            {
                audioSources[2].Play();
            }
        }
    }

    /// <summary>
    /// The minigun winds up first. Clicking plays the spin-up sound, and holding counts
    /// minigunWindTimer down from 1.3. Reaching 0 sets minigunShooting, after which rounds fire
    /// every 0.1 seconds while the button stays held. A full 200-round magazine lasts about 20
    /// seconds of continuous fire.
    /// </summary>
    private void shootMinigun()
    {
        
        if (Input.GetKeyDown(KeyCode.Mouse0) && !minigunShooting)
        {
            audioSources[6].Play();
        } 

        // startShootAudio is set once the wind-up completes and cleared here, so the firing loop
        // is started at most once per wind-up.
        if (Input.GetKey(KeyCode.Mouse0) && startShootAudio)
        {
            startShootAudio = false; 
            if(!audioSources[7].isPlaying)
            {
                audioSources[7].Play();
            }
            
        }

        
        
        if(Input.GetKey(KeyCode.Mouse0))
        {
            minigunWindTimer -= Time.deltaTime;

        }

        // Releasing the button cancels firing, restarts the full 1.3-second wind-up, pauses both
        // loops and plays the wind-down sound.
        if(Input.GetKeyUp(KeyCode.Mouse0))
        {
            minigunShooting = false;
            minigunWindTimer = 1.3f;
            audioSources[7].Pause();
            audioSources[6].Pause();
            audioSources[8].Play();


        }

        if (minigunWindTimer <= 0)
        {
            startShootAudio = true;
            minigunShooting = true;
            minigunWindTimer = 1.3f;
        }
      

        currentAmmo = minigunMagazine;
        if (Input.GetKey(KeyCode.Mouse0) && minigunMagazine >= 1 && minigunShooting && minigunTimer <= 0)
        {
           
            minigunMagazine--;
            Instantiate(minigunBullet, GameObject.Find("Barrel1").transform.position, GameObject.Find("Barrel1").transform.rotation);

            minigunTimer = 0.1f;
        } 
    }

    private void updateMinigun()
    {
        // An empty minigun switches back to the pistol and moves the laser and barrel to the
        // pistol offsets. The pistol keeps whatever magazine it last had.
        if(minigunMagazine == 0)
        {
            audioSources[7].Pause();
            audioSources[8].Play();
            audioSources[6].Pause();
            currentGun = weapon.PISTOL;
            gun.GetComponent<SpriteRenderer>().sprite = pistolSprite;
            laser.transform.localPosition = new Vector3(4.5f, 0.38f, 0);
            barrel.transform.localPosition = new Vector3(7f, 0.8f, 0);

        }
    }

    private void shootShotGun()
    {

        currentAmmo = shotgunMagazine;
        if (shotgunFireRate <= 0)
        {

            // One shell fires three bullets, one from each of Barrel1, Barrel2 and Barrel3, and
            // then applies the 0.5-second cooldown.
            if (Input.GetKeyDown(KeyCode.Mouse0) && shotgunMagazine >= 1 && !reloading)
            {
                audioSources[3].Play();

                shotgunMagazine--;
                Instantiate(shotgunBullet, GameObject.Find("Barrel1").transform.position, GameObject.Find("Barrel1").transform.rotation);
                Instantiate(shotgunBullet, GameObject.Find("Barrel2").transform.position, GameObject.Find("Barrel2").transform.rotation);
                Instantiate(shotgunBullet, GameObject.Find("Barrel3").transform.position, GameObject.Find("Barrel3").transform.rotation);

                //RECOIL
                if(facingRight)
                {
                    rb.AddForce(-transform.right * power);
                } else
                {
                    rb.AddForce(transform.right * power);
                }

                camAnim.SetTrigger("ShootGun");

                shotgunFireRate = 0.5f;

            }
            else if (Input.GetKeyDown(KeyCode.Mouse0) && shotgunMagazine <= 0)
            {
                audioSources[5].Play();
            }
        }
    }

    private void reloadPistol()
    {
        // R starts a reload only when the magazine is not full. The timer then runs every frame
        // until it reaches 0. After 2 seconds reloading clears and the magazine refills to 12.
        if (Input.GetKeyDown(KeyCode.R) && pistolMagazine < 12)
        {
            audioSources[1].Play();

            reloading = true;
        }

        if (reloading)
        {
            pistolReloadTimer -= Time.deltaTime;
        }

        if (pistolReloadTimer <= 0)
        {
            reloading = false;
            pistolReloadTimer = 2f;
            pistolMagazine = 12;
        }
        
    }

    private void reloadShotgun()
    {
        if (Input.GetKeyDown(KeyCode.R) && shotgunMagazine < 6)
        {
            audioSources[4].Play();

            reloading = true;
        }

        if (reloading)
        {
            shotgunReloadTimer -= Time.deltaTime;
        }

        // The shotgun reload takes 1 second and refills to 6.
        if (shotgunReloadTimer <= 0)
        {
            reloading = false;
            shotgunReloadTimer = 1f;
            shotgunMagazine = 6;
        }
        
    }

    /// <summary>
    /// Turns the gun toward the cursor. The cursor's screen position is taken relative to the gun's
    /// screen position, and Atan2 of that offset gives the Z angle in degrees.
    /// </summary>
    private void pointGun()
    {
        Vector3 mouse = Input.mousePosition;
        mouse.z = 0;
        Vector3 gunPoint = Camera.main.WorldToScreenPoint(gun.transform.position);
        mouse.x = mouse.x - gunPoint.x;
        mouse.y = mouse.y - gunPoint.y;
        float angle = Mathf.Atan2(mouse.y, mouse.x) * Mathf.Rad2Deg;
        gun.transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

        // If the cursor is behind the player (within 1 world unit past their x on the facing
        // side), the aim snaps to a limit instead. The sign of the quaternion's z component
        // follows the sign of the angle, so it chooses between the upper and lower limit.
        if(movingRight)
        {
            if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x < this.transform.position.x + 1)
            {
                if (gun.transform.rotation.z > 0)
                {
                    setMaxRotation();

                }  else if (gun.transform.rotation.z < 0)
                {
                    setMinRotation();
                }


            }
        } else
        {
            if (Camera.main.ScreenToWorldPoint(Input.mousePosition).x > this.transform.position.x - 1)
            {

                if (gun.transform.rotation.z > 0)
                {
                    setMaxRotation();

                }  else if (gun.transform.rotation.z < 0)
                {
                    setMinRotation();
                }
            }
        }
        

    }

    /// <summary>
    /// Upper aim limit: 40° facing right, 140° facing left.
    /// </summary>
    void setMaxRotation()
    {
        if(movingRight)
        {
            gun.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 40));
        } else
        {
            gun.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 140));
        }
    }

    /// <summary>
    /// Lower aim limit: −45° facing right, −140° facing left.
    /// </summary>
    void setMinRotation()
    {
        if(movingRight)
        {
            gun.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -45));
        } else
        {
            gun.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -140));
        }
    }

    
    /// <summary>
    /// Entering a pickup only arms a grab flag and remembers the object. Nothing is taken until E
    /// is pressed in PickUpGun.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        switch (other.gameObject.tag)
        {
            
            case "pistolPickup":
                {
                    mostRecentObject = other.gameObject;
                    pistolGrabbable = true;
                    break;
                }

            case "shotgunPickup":
                {
                    mostRecentObject = other.gameObject;
                    shotgunGrabbable = true;
                    break;
                }

            case "minigunPickup":
                {
                    mostRecentObject = other.gameObject;
                    minigunGrabbable = true;
                    break;
                }

            // Making the body kinematic while on a ladder stops gravity from pulling the player
            // off. It becomes dynamic again on exit.
            case "Climbable":
                {
                    climbing = true;
                    rb.bodyType = RigidbodyType2D.Kinematic;
                    break;

                }

            case "invinciblePickup":
                {
                    mostRecentObject = other.gameObject;
                    invincibleGrabbable = true;
                    break;
                }

            // Heals only below 3 health, but the medkit is always consumed.
            case "medkitPickup":
                {
                    if (health < 3)
                    {
                        increaseHealth();
                    }

                    Destroy(other.gameObject);
                    break;
                }

            // The score is saved before leaving. Outside the tutorial the spawner handles the
            // switch; in the tutorial nextLevel plays the transition and loads the next build
            // index.
            case "LevelChange":
                {
                        scoreSaver.playerScore = score;
                        if (SceneManager.GetActiveScene().name != "TheTutorial")
                        {
                            spawner.LevelSwitcher();

                        } else
                        {
                            nextLevel();
                        }
                        
                    
                    break;
                }
        }

    }

    public void OnTriggerExit2D(Collider2D collision)
    {
        
        switch (collision.gameObject.tag)
        {

            case "pistolPickup":
                {
                    
                    pistolGrabbable = false;
                    break;
                }

            case "shotgunPickup":
                {
                   
                    shotgunGrabbable = false;
                    break;
                }

            case "minigunPickup":
                {

                    minigunGrabbable = false;
                    break;
                }

            case "Climbable":
                {
                    climbing = false;
                    rb.bodyType = RigidbodyType2D.Dynamic;
                    break;

                }

            case "invinciblePickup":
                {
                    
                    invincibleGrabbable = false;
                    break;
                }
        }

    }

    /// <summary>
    /// E takes whatever is armed. A gun pickup is refused while reloading, refills that gun's
    /// magazine, moves the laser and barrel to that gun's offsets, and destroys the remembered
    /// pickup.
    /// </summary>
    private void PickUpGun()
    {

        //PUT IN PISTOLS
         if (Input.GetKeyDown(KeyCode.E) && !reloading && pistolGrabbable)
        {
            pistolMagazine = 12;
            currentGun = weapon.PISTOL;
            gun.GetComponent<SpriteRenderer>().sprite = pistolSprite;
            laser.transform.localPosition = new Vector3(4.5f, 0.38f, 0);
            barrel.transform.localPosition = new Vector3(7f, 0.8f, 0);
            Destroy(mostRecentObject);
        }

        //PUT IN SHOTGUNS
        if (Input.GetKeyDown(KeyCode.E) && !reloading && shotgunGrabbable)
        {
            shotgunMagazine = 6;
            currentGun = weapon.SHOTGUN;
            gun.GetComponent<SpriteRenderer>().sprite = shotgunSprite;
            laser.transform.localPosition = new Vector3(1.75f, 1f, 0);
            barrel.transform.localPosition = new Vector3(7f, 0.8f, 0);
            Destroy(mostRecentObject);
        } 

        //PUT IN MINIGUN
        if (Input.GetKeyDown(KeyCode.E) && !reloading && minigunGrabbable)
        {
            minigunMagazine = 200;
            currentGun = weapon.MINIGUN;
            gun.GetComponent<SpriteRenderer>().sprite = minigunSprite;
            laser.transform.localPosition = new Vector3(1.75f, 1f, 0);
            barrel.transform.localPosition = new Vector3(2f, 0.25f, 0);
            Destroy(mostRecentObject);
        }

        //PICKUP POWER UP
        if(Input.GetKeyDown(KeyCode.E) && invincibleGrabbable)
        {
            // An invincibility pickup is stored if the slot is empty. If a power-up is already
            // held, invincibility is applied at once instead.
            if(powerInventory == null)
            {
                powerInventory = invincibilityPowerUpGO;

            } else
            {
                powerUpState = powerUpStates.INVINCIBLE;
            }
            
            Destroy(mostRecentObject);

        }
    }

    private void managePowerUps()
    {
        // Only the active state's timer counts down. Each lasts 5 seconds, then the state returns
        // to NORMAL and the timer resets.
        switch(powerUpState)
        {
            case powerUpStates.INVINCIBLE:
                invincibilityTimer -= Time.deltaTime;
                break;

            case powerUpStates.ADRENALINE:
                adrenalineTimer -= Time.deltaTime;
                break;

            case powerUpStates.NORMAL:
                break;

        }

        if (invincibilityTimer <= 0)
        {
            powerUpState = powerUpStates.NORMAL;
            invincibilityTimer = 5f;
        }

        if (adrenalineTimer <= 0)
        {
            powerUpState = powerUpStates.NORMAL;
            adrenalineTimer = 5f;
        }

        // Q spends the stored power-up, sets its state and empties the slot, which also hides the
        // UI icon.
        if(Input.GetKeyDown(KeyCode.Q))
        {
            if(powerInventory == adrenalinePowerUpGO)
            {
                audioSources[12].Play();
                powerUpState = powerUpStates.ADRENALINE;
                powerInventory = null;
            }

            if(powerInventory == invincibilityPowerUpGO)
            {
                audioSources[12].Play();
                powerUpState = powerUpStates.INVINCIBLE;
                powerInventory = null;
            }
        }
    }

    /// <summary>
    /// The footstep loop plays while either motion flag is set and is paused otherwise.
    /// </summary>
    private void manageWalkingAudio()
    {
        if (inMotionRight || inMotionLeft)
        {
            if (!audioSources[13].isPlaying)
            {
                audioSources[13].Play();
            }

        }
        else
        {
            audioSources[13].Pause();
        }
    }

    /// <summary>
    /// Hits are ignored while invincible. Health steps 3 → 2 → 1 → 0, each step with its own hit
    /// effect, and the blood splat is shown on the step to 0. A hit taken at 0 saves the score and
    /// loads GameOver.
    /// </summary>
    public void decreaseHealth()
    { 
            if (powerUpState != powerUpStates.INVINCIBLE)
            {
            
                switch (health)
                {

                    case 3:
                    {
                        audioSources[11].Play();
                        effectAnim.SetTrigger("Hit1");
                        health--;

                        break;
                    }

                    case 2:
                    {
                        audioSources[11].Play();
                        effectAnim.SetTrigger("Hit2");
                        health--;
                        break;
                    }

                    case 1:
                    {
                        audioSources[11].Play();
                        effectAnim.SetTrigger("Hit3");
                        bloodSplatImage.SetActive(true);
                        health--;

                        break;
                    }
                    case 0:
                    {
                        audioSources[11].Play();
                        scoreSaver.playerScore = score;
                        SceneManager.LoadScene("GameOver");
                        break;
                    }
                }

                updateHeart();
                manageHeartBeat();
            }
    }

    private void manageHeartBeat()
    {
        // Sets the heartbeat loops from health: both off at 2 or 3, one loop at 1 (also clearing
        // the blood splat, for example after healing from 0), and the other loop at 0.
        switch(health)
        {
            case 3:
                {
                    audioSources[10].Stop();
                    audioSources[9].Stop();
                    break;
                }

            case 2:
                {
                    audioSources[9].Stop();
                    audioSources[10].Stop();
                    break;
                }

            case 1:
                {
                    audioSources[10].Stop();
                    audioSources[9].Play();
                    bloodSplatImage.SetActive(false);
                    break;
                }

            case 0:
                {
                    audioSources[9].Stop();
                    audioSources[10].Play();
                    break;
                }
        }
    }

    /// <summary>
    /// Callers limit healing to below 3, so health does not go above the starting maximum through
    /// medkits.
    /// </summary>
    private void increaseHealth()
    {
        effectAnim.SetTrigger("Heal");
        health++;
        updateHeart();
        manageHeartBeat();

    }

    private void updateHeart()
    {
        healthSlider.value = health;
    }

    /// <summary>
    /// A negative X scale mirrors the player. The gun is flipped on both X and Y so that its
    /// rotated sprite stays upright when aiming left.
    /// </summary>
    private void manageDirection()
    {
        if(movingRight)
        {
            this.transform.localScale = new Vector3(0.2f, 0.2f, 1f);
            gun.transform.localScale = new Vector3(1, 1, 1);

        } else
        {
            this.transform.localScale = new Vector3(-0.2f, 0.2f, 1f);
            gun.transform.localScale = new Vector3(-1, -1,  1);
        }
    }

    private void nextLevel()
    {
        effectAnim.SetTrigger("LevelChange");
        changingLevel = true;
    }

    /// <summary>
    /// Waits 1.2 seconds for the transition animation, then loads the next scene in build order and
    /// resets the timer and flag.
    /// </summary>
    private void manageLevel()
    {
        levelChangeTimer -= Time.deltaTime;
        if(levelChangeTimer <= 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
            levelChangeTimer = 1.2f;
            changingLevel = false;
        }
    }

    /// <summary>
    /// W and S move the player vertically at 3 units per second. Moving down is allowed only while
    /// touchingFloor is false.
    /// </summary>
    private void climbLadder()
    {
        if (Input.GetKey(KeyCode.W))
        {
            transform.position += transform.up * 3f * Time.deltaTime;
        }

        if (Input.GetKey(KeyCode.S) && !touchingFloor)
        {
            transform.position += transform.up * -3f * Time.deltaTime;
        }

    }

    /// <summary>
    /// touchingFloor is true only at y of 3.7 or above, so downward climbing stops above that
    /// height.
    /// </summary>
    void checkFloor()
    {
        if(this.transform.position.y >= 3.7f)
        {
            touchingFloor = true;
        } else if (this.transform.position.y < 3.7f)
        {
            touchingFloor = false;
        }
    }

}
