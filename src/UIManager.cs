/*
 * Handles the in-level interface. P or Escape toggles a pause menu, hearts are dimmed or restored
 * by index, the game-over panel is shown or hidden, and scenes are reloaded or left for the main
 * menu. Pausing and game over free the cursor, while resuming and hiding the game-over panel lock
 * it again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    [SerializeField]
    private Image _menu;
    [SerializeField]
    private GameObject[] _buttons;

    private bool _isPaused;

    [SerializeField]
    private RawImage[] _hearts;
    [SerializeField]
    private GameObject _gameOverPanel;

    private AudioManager _audioManager;

    [SerializeField]
    private GameObject _chooseLevelCanvas;

    // Start is called before the first frame update
    void Start()
    {
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Escape))
        {
            // _isPaused alone decides which way a keypress goes, so PauseGame and ResumeGame must
            // both keep it up to date.
            if (_isPaused == false)
            {
                PauseGame();
            }
            else
            {
                ResumeGame();
            }
        }
    }

    void PauseGame()
    {
        // A time scale of 0 stops movement based on deltaTime and holds scaled WaitForSeconds
        // waits until ResumeGame sets it back to 1.
        Time.timeScale = 0;
        _menu.gameObject.SetActive(true);
        _isPaused = true;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
        _menu.enabled = true;

        // The loop count is fixed, so _buttons needs at least four entries.
        for(int i = 0; i < 4; i++)
        {
            _buttons[i].SetActive(true);
        }

    }

    public void ResumeGame()
    {
        _isPaused = false;
        _menu.gameObject.SetActive(false);
        Time.timeScale = 1;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        _menu.enabled = false;

        for (int i = 0; i < 4; i++)
        {
            _buttons[i].SetActive(false);
        }
    }

    public void ReturnMainMenu()
    {
        // The time scale is global and carries over scene loads, so it is reset here in case the
        // game is paused when this is called.
        Time.timeScale = 1;
        SceneManager.LoadScene("MainMenu");
    }

    public void HeartDown(int heart)
    {
        // PlayerScript passes the remaining life as the index, so _hearts needs an entry for each
        // value it sends.
        _hearts[heart].color = new Color(1f, 0f, 0f, 0.2f);
    }

    public void HeartUp(int heart)
    {
        _hearts[heart].color = new Color(1f, 1f, 1f, 1f);
    }

    public void GameOverPanelOn()
    {
        _gameOverPanel.gameObject.SetActive(true);
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    public void GameOverPanelOff()
    {
        _gameOverPanel.gameObject.SetActive(false);
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    public void GameOverContinueButton()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void RestartLevel()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void PlayHoverMouseSound()
    {
        _audioManager.PlayOneShot("UI Mouse Hover");
    }

    public void PlayOnClick()
    {
        _audioManager.Play("UI Mouse Click");
    }

    public void ChooseLevelOn()
    {
        _chooseLevelCanvas.SetActive(true);
    }

    public void ChooseLevelOff()
    {
        _chooseLevelCanvas.SetActive(false);
    }
}
