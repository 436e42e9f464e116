/*
 * Ends the second level when rightChoice equals three. It hides a fixed set of canvases, stops
 * player movement and the camera, resets the time scale, unlocks the cursor, shows the next-level
 * canvas, and replaces the main theme with the victory sound.
 */
using UnityEngine;

public class Level2Manager : MonoBehaviour
{
    public int rightChoice = 0;
    [SerializeField]
    private GameObject _canvasNextLevel;
    private PlayerScript _playerScript;

    private CameraController _cameraController;

    [SerializeField]
    private GameObject[] _canvasToBeClosed;

    private AudioManager _audioManager;

    private int _goal = 3;

    // Start is called before the first frame update
    void Start()
    {
        _playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();
        _cameraController = GameObject.Find("Main Camera").GetComponent<CameraController>();
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    public void EndLevelCheck()
    {
        if (rightChoice == _goal)
        {
            // The loop count is fixed, so _canvasToBeClosed must hold at least 12 entries or the
            // indexing throws.
            for (int i = 0; i < 12; i++)
            {
                _canvasToBeClosed[i].SetActive(false);
            }
            _playerScript.canMove = false;
            _cameraController.active = false;
            Time.timeScale = 1f;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            _canvasNextLevel.SetActive(true);
            _audioManager.Stop("Main Theme");
            _audioManager.Play("Victory");
        }
    }
}
