/*
 * Console panel with a count from 0 to 9. E or a click inside the trigger opens the panel on the
 * secondary camera, with movement frozen and the cursor free, and E closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelScript2 : MonoBehaviour
{
    [SerializeField] private Image _whiteMouse;
    [SerializeField] private Camera _mainCamera;
    [SerializeField] private Camera _secondaryCamera;
    [SerializeField] private Text _textButton;
    [SerializeField] private GameObject[] _cubes;
    private PlayerScript _playerScript;
    private bool _playerInside;
    private bool _panelActive = false;
    [SerializeField] private GameObject _panelPanel;
    /// <summary>
    /// Serialized start value; the text and cubes stay as set in the scene until the first
    /// PlusCount or MinusCount.
    /// </summary>
    [SerializeField] private int _count;
    private AudioManager _audioManager;

    void Start()
    {
        _playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _playerInside = true;
            _whiteMouse.gameObject.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _playerInside = false;
            _whiteMouse.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (_playerInside)
        {
            // Clicks only open the panel; after that only E closes it, so clicking panel controls
            // does not close it.
            if (Input.GetKeyDown(KeyCode.E) || Input.GetMouseButtonDown(0))
            {
                if (_panelActive == false)
                {
                    _panelActive = true;
                    _playerScript.canMove = false;
                    _whiteMouse.gameObject.SetActive(false);
                    _secondaryCamera.enabled = true;
                    _mainCamera.enabled = false;
                    ShowPanel();
                    _audioManager.PlayOneShot("Computer On");
                    Cursor.visible = true;
                    Cursor.lockState = CursorLockMode.None;
                }
                else if (Input.GetKeyDown(KeyCode.E))
                {
                    ClosePanel();
                }
            }
        }
    }

    private void ShowPanel()
    {
        _panelPanel.gameObject.SetActive(true);
    }

    private void HidePanel()
    {
        _panelPanel.gameObject.SetActive(false);
    }

    public void PlusCount()
    {
        // The upper bound of 9 matches the loop in UpdateCubes. At the bound the call does
        // nothing, sound included.
        if (_count < 9)
        {
            _count = _count + 1;
            UpdateCountText();
            UpdateCubes();
            _audioManager.PlayOneShot("Cube Plus");
        }
    }

    public void MinusCount()
    {
        // Never goes below 0, so every cube can be hidden but the count never turns negative.
        if (_count > 0)
        {
            _count = _count - 1;
            UpdateCountText();
            UpdateCubes();
            _audioManager.PlayOneShot("Cube Minus");
        }
    }

    private void UpdateCountText()
    {
        _textButton.text = string.Empty + _count;
    }

    private void UpdateCubes()
    {
        // _cubes needs at least nine entries: with _count 3, cubes 0 to 2 are on and cubes 3 to 8
        // are off.
        for (int c = 0; c < 9; c++)
        {
            if (c < _count)
            {
                _cubes[c].gameObject.SetActive(true);
            }
            else
            {
                _cubes[c].gameObject.SetActive(false);
            }
        }
    }

    public void ClosePanel()
    {
        _panelActive = false;
        _playerScript.canMove = true;
        // Shows the prompt again on close, because the player is still in the trigger and can
        // reopen the panel with E or a click.
        _whiteMouse.gameObject.SetActive(true);
        _secondaryCamera.enabled = false;
        _mainCamera.enabled = true;
        HidePanel();
        _audioManager.PlayOneShot("Computer Off");
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
}
