/*
 * Freezes time scale and player movement together when the scene starts. Escape or GetInput then
 * toggles both along with the pause canvas. Restart and ExitGame are entry points for the menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIPause : MonoBehaviour
{
    [SerializeField] private GameObject canvasPause;

    /// <summary>
    /// Starts true to match the frozen state set in Start, so the first toggle unpauses.
    /// </summary>
    private bool isPause = true;

    private void Start()
    {
        PlayerController.singltonPlayer.CanMovePlayer(false);
        Time.timeScale = 0;
    }
    /// <summary>
    /// Включение/Выключение паузы
    /// </summary>
    public void GetInput()
    {
        // Flipped before branching, so each call switches to the opposite state.
        isPause = !isPause;
        if (isPause == true)
        {
            PlayerController.singltonPlayer.CanMovePlayer(false);
            canvasPause.SetActive(true);
            Time.timeScale = 0;
        }
        else
        {
            PlayerController.singltonPlayer.CanMovePlayer(true);
            canvasPause.SetActive(false);
            Time.timeScale = 1;
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GetInput();
        }
    }

    public void Restart()
    {
        // Loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
