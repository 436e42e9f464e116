/*
 * Projector console. Inside its trigger, a click opens the projector canvas, shows an image for
 * each key the player has picked up, frees the cursor and freezes the camera and movement. Escape
 * or leaving the trigger undoes this. DropZone also calls it when a door unlocks, to turn the
 * matching wall light green.
 */
using UnityEngine;
using UnityEngine.UI;


public class ProjectorScript : MonoBehaviour
{
    [SerializeField] private GameObject _whiteMouseCanvas;
    [SerializeField] private GameObject _projectorCanvas;
    [SerializeField] private GameObject _cubeImage;
    [SerializeField] private GameObject _sphereImage;
    [SerializeField] private GameObject _pyramidImage;
    private KeyManagers _keyManagers;
    public bool projectorDone;
    private GreenLight _greenlight;
    private GreenLight _greenlightSecond;
    private GreenLight _greenLightThird;
    private CameraController _cameraController;
    private PlayerScript _playerScript;
    private AudioManager _audioManager;
    /// <summary>
    /// Limits the projector sound to the first click of each opening; cleared by CloseCanvas and on
    /// exit.
    /// </summary>
    private bool _playSoundOnce;
    private bool _playerInside;
    [SerializeField] Image _arrowImage;


    void Start()
    {
        _keyManagers = GameObject.Find("KeysManager").GetComponent<KeyManagers>();
        _greenlight = GameObject.Find("Light Wall").GetComponent<GreenLight>();
        _greenlightSecond = GameObject.Find("Light Wall 2").GetComponent<GreenLight>();
        _greenLightThird = GameObject.Find("Light Wall 3").GetComponent<GreenLight>();
        _cameraController = GameObject.Find("Main Camera").GetComponent<CameraController>();
        _playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _playerInside = true;
            _whiteMouseCanvas.SetActive(true);
        }
    }

    private void Update()
    {
        // Input is read here, once a frame, since GetMouseButtonDown holds for one frame only.
        if (_playerInside && Input.GetMouseButtonDown(0))
        {
            _projectorCanvas.SetActive(true);
            _whiteMouseCanvas.SetActive(false);
            if (_keyManagers.cubeImage == true)
            {
                _cubeImage.SetActive(true);
                // The arrow image is optional, and only the cube key shows it.
                if (_arrowImage != null)
                {
                    _arrowImage.gameObject.SetActive(true);
                }
            }
            if (_keyManagers.sphereImage == true)
            {
                _sphereImage.SetActive(true);
            }
            // The key images are only switched on here; nothing in this file hides them again.
            if (_keyManagers.pyramidImage == true)
            {
                _pyramidImage.SetActive(true);
            }
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            _cameraController.active = false;
            _playerScript.canMove = false;
            if(_playSoundOnce == false)
            {
                _audioManager.PlayOneShot("Sci-fi Projector");
                _playSoundOnce = true;
            }
        }

        // GetKey is true on every frame Escape is held, so CloseCanvas can run repeatedly; it only
        // sets the same state again.
        if (_playerInside && Input.GetKey(KeyCode.Escape))
        {
            CloseCanvas();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _playerInside = false;
            _whiteMouseCanvas.SetActive(false);
            // Closes the canvas by looking up a child named "Projector Canvas", then relocks the
            // cursor and restores control even if the canvas was never opened.
            gameObject.transform.Find("Projector Canvas").gameObject.SetActive(false);
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
            _cameraController.active = true;
            _playerScript.canMove = true;
            _playSoundOnce = false;
        }
    }

    public void CloseCanvas()
    {
        gameObject.transform.Find("Projector Canvas").gameObject.SetActive(false);
        _cameraController.active = true;
        _playerScript.canMove = true;
        // Unlike leaving the trigger, closing shows the prompt again, because the player is still
        // inside.
        _whiteMouseCanvas.SetActive(true);
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        _playSoundOnce = false;
    }

    /// <summary>
    /// Picks the light from the shared keyCount: 1 lights Light Wall, 2 lights Light Wall 2 and 3
    /// lights Light Wall 3. Any other count changes nothing.
    /// </summary>
    public void ProjectorComunicationWithDoorLight()
    {
        if (_keyManagers.keyCount == 1)
        {
            _greenlight.SetGreen();
        }
        if (_keyManagers.keyCount == 2)
        {
            _greenlightSecond.SetGreen();
        }
        if (_keyManagers.keyCount == 3)
        {
            _greenLightThird.SetGreen();
        }
    }
}
