/*
 * Shows the saved score when this screen starts, and offers a restart that loads scene TheTutorial
 * and a quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverScreen : MonoBehaviour
{
    public Text gameOverText;
    public ScoreSaver scoreSaver;

    void Start()
    {
        gameOverText.text = scoreSaver.playerScore.ToString();
    }

    public void RestartGame()
    {
        SceneManager.LoadScene("TheTutorial");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
