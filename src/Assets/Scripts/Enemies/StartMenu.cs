/*
 * Runs the start menu: StartGame fires an animator trigger and starts a countdown that Update
 * decrements each frame, then loads the next scene by build index; QuitGame exits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class StartMenu : MonoBehaviour
{

    #region VARIABLES
    bool startedGame; 
    /// <summary>
    /// Seconds that pass between StartGame and the scene load.
    /// </summary>
    private float transitionTimer = 17f;
    public Animator anim;
    #endregion

    #region METHODS
    // Update is called once per frame
    void Update()
    {
        if(startedGame)
        {
            transitionTimer -= Time.deltaTime;
        }

        if(transitionTimer <= 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);

        }
    }

    public void StartGame()
    {
        startedGame = true;
        anim.SetTrigger("startedGame");

    }

    public void QuitGame()
    {
        Application.Quit();
    }
    #endregion
}
