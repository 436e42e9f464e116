/*
 * Ends the first level once signsRead reaches its goal. When EndLevelCheck sees a count of nine,
 * it stops the theme, plays the victory sound, freezes the player and camera, frees the cursor and
 * shows the next-level canvas. UpdateLevel1UI only passes the call on to the level's text counter.
 */
using UnityEngine;

public class Level1Manager : MonoBehaviour
{
    private GameManager _gameManager;
    public int signsRead = 0;
    private Level1UI _level1UI;

    [SerializeField]
    private GameObject _canvasNextLevel;
    private PlayerScript _playerScript;

    private CameraController _cameraController;

    private AudioManager _audioManager;

    /// <summary>
    /// EndLevelCheck compares with equality, so the level ends only if signsRead is exactly this
    /// value at the moment of a check.
    /// </summary>
    private int _goal = 9;

    void Start()
    {
        _gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        _level1UI = GameObject.Find("CanvasLevel").GetComponent<Level1UI>();
        _playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();
        _cameraController = GameObject.Find("Main Camera").GetComponent<CameraController>();
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (_gameManager.fruitsGet >= _goal)
        {
        }
    }

    public void UpdateLevel1UI()
    {
        _level1UI.UpdateTextCount();
    }

    public void EndLevelCheck()
    {
        if (signsRead == _goal)
        {
            _audioManager.Stop("Main Theme");
            _audioManager.PlayOneShot("Victory");
            _playerScript.canMove = false;
            _cameraController.active = false;
            Time.timeScale = 1f;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            _canvasNextLevel.SetActive(true);
        }
    }
}
