/*
 * Runs the menu screen. It unlocks the cursor, which the gameplay scenes lock, loads Level1 on
 * Play and quits on Exit. It also swaps between the main panel and the level-selection panel and
 * plays hover and click sounds through the scene's AudioManager.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
    [SerializeField]
    private GameObject _mainPanel;
    [SerializeField]
    private GameObject _chooseLevelPanel;
    private AudioManager _audioManager;

    // Start is called before the first frame update
    void Start()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    public void Play()
    {
        SceneManager.LoadScene("Level1");
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void CloseMainPanel()
    {
        _mainPanel.SetActive(false);
        _chooseLevelPanel.SetActive(true);
    }

    public void CloseChooseLevelPanel()
    {
        _chooseLevelPanel.SetActive(false);
        _mainPanel.SetActive(true);
    }

    public void PlayHoverMouseSound()
    {
        _audioManager.PlayOneShot("UI Mouse Hover");
    }

    public void PlayOnClick()
    {
        // Play restarts the click clip on its source, while the hover sound uses PlayOneShot and
        // so can overlap itself.
        _audioManager.Play("UI Mouse Click");
    }
}
