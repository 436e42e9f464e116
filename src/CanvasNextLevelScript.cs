/*
 * End-of-level canvas buttons that load the next numbered level or the main menu. They also swap
 * the three main buttons for a level-choice panel and back, with ChooseLevel and ReturnEndPanel
 * undoing each other.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CanvasNextLevelScript : MonoBehaviour
{
    [SerializeField] private GameObject _panelChooseLevel;
    [SerializeField] private GameObject[] _mainButtons;

    public void NextLevel()
    {
        // Each branch compares the active scene with a scene looked up by name, so Level1 leads to
        // Level2, and so on up to Level4 leading to Level5; from Level5 or any other scene nothing
        // loads.
        if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Level1"))
        {
            SceneManager.LoadScene("Level2");
        }
        else if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Level2"))
        {
            SceneManager.LoadScene("Level3");
        }
        else if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Level3"))
        {
            SceneManager.LoadScene("Level4");
        }
        else if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Level4"))
        {
            SceneManager.LoadScene("Level5");
        }
    }

    public void MainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    public void ChooseLevel()
    {
        // Only indices 0 to 2 are hidden, so _mainButtons needs at least three entries.
        for (int c = 0; c < 3; c++)
        {
            _mainButtons[c].SetActive(false);
        }
        _panelChooseLevel.SetActive(true);
    }

    public void ReturnEndPanel()
    {
        for (int c = 0; c < 3; c++)
        {
            _mainButtons[c].SetActive(true);
        }
        _panelChooseLevel.SetActive(false);
    }
}
