/*
 * Keeps the HUD in step with the player and the wave spawner by reading their fields every frame.
 * It shows the score, ammo and wave number as text, and shows an icon for whichever power-up the
 * player is holding. When a pistol or shotgun is down to six rounds or fewer, the ammo number is
 * replaced by one icon per round. Once ammo goes back above six, or the minigun is equipped, the
 * number returns and every round icon is switched back on. It also offers a quit action.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour
{
    public PlayerMain player; 
    public EnemySpawnerParent spawner;

    public Text scoreText;
    public Text ammoText;
    public Text waveText;

    public GameObject ammoTextGO;
    public GameObject ammoImageGO;
    public GameObject shotgunImageGO;
    public GameObject waveTextGO;

    public GameObject[] pistolBullets;
    public GameObject[] shotgunBullets;

    public GameObject pauseMenu;

    //POWER UPS
    public GameObject invincibilityPowerupIcon;
    public GameObject adrenalinePowerupIcon;

    // Start is called before the first frame update
    void Start()
    {
        // Starting state: the ammo number is shown and both round-icon images are hidden until
        // Update chooses a mode.
        waveTextGO.SetActive(true);
        ammoTextGO.SetActive(true);
        ammoImageGO.SetActive(false);
        shotgunImageGO.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        DisplayPowerupInventory();

        string displayScore = player.score.ToString();
        string displayAmmo = player.currentAmmo.ToString();
        string displayWaveCount = spawner.waveCount.ToString();
        

        scoreText.text = displayScore;
        ammoText.text = displayAmmo;
        waveText.text = displayWaveCount;

        // Six is the switch point. At six or fewer pistol or shotgun rounds the icons replace the
        // number. The minigun always falls through to the else branch whatever its count. That
        // branch re-enables every icon so the next switch into icon mode starts from a full strip.
        if(player.currentAmmo <= 6 && player.currentGun == PlayerMain.weapon.PISTOL)
        {
            DisplayGunAmmo(pistolBullets, shotgunImageGO, ammoImageGO);
        } else if(player.currentAmmo <= 6 && player.currentGun == PlayerMain.weapon.SHOTGUN)
        {
            DisplayGunAmmo(shotgunBullets, ammoImageGO, shotgunImageGO);
        } else
        {
            ResetAmmoImages(pistolBullets);
            ResetAmmoImages(shotgunBullets);
            ammoTextGO.SetActive(true);
            ammoImageGO.SetActive(false);
            shotgunImageGO.SetActive(false);
        }

        

    }

    void DisplayPowerupInventory()
    {
        // The held power-up is recognised by comparing the stored object with the player's prefab
        // references. An icon is only hidden again once the inventory is empty.
        if (player.powerInventory == player.invincibilityPowerUpGO)
        {
            invincibilityPowerupIcon.SetActive(true);

        }

        if (player.powerInventory == player.adrenalinePowerUpGO)
        {
            adrenalinePowerupIcon.SetActive(true);

        }

        if (player.powerInventory == null)
        {
            invincibilityPowerupIcon.SetActive(false);
            adrenalinePowerupIcon.SetActive(false);

        }
    }

    /// <summary>
    /// Hides the number, swaps which gun's image is shown, then shows icon i only while currentAmmo
    /// is at least i + 1. For example, currentAmmo 4 shows icons 0–3 and hides 4 and above.
    /// </summary>
    void DisplayGunAmmo(GameObject[] ammo, GameObject TurnOff, GameObject TurnOn)
    {
        ammoTextGO.SetActive(false);
        TurnOff.SetActive(false);
        TurnOn.SetActive(true);

        for (int i = 0; i < ammo.Length; i++)
        {
            if (player.currentAmmo < i + 1)
            {
                ammo[i].SetActive(false);
            }
            else
            {
                ammo[i].SetActive(true);
            }

        }
    }

    void ResetAmmoImages(GameObject[] ammo)
    {
        for(int i =0; i < ammo.Length; i++)
        {
            ammo[i].SetActive(true);
        }
    }

    public void QuitGame()
    {
        Application.Quit();
    }

}
