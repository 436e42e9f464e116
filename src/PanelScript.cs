/*
 * Control panel the player uses from inside its trigger. E or a click shows the panel, freezes
 * movement, switches to the secondary camera and frees the cursor; E alone closes it again. While
 * the panel is open, PlusCount and MinusCount change a count from 0 to 4, shown as text and as
 * that many active cubes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelScript : MonoBehaviour
{
    [SerializeField] private Image _whiteMouseButton;
    [SerializeField] private Camera _mainCamera;
    [SerializeField] private Camera _secondaryCamera;
    [SerializeField] private Text _textButton;
    [SerializeField] private GameObject[] _cubes;
    private PlayerScript _playerScript;
    private bool _playerInside;
    private bool _panelActive = false;
    [SerializeField] private GameObject _panelPanel;
    /// <summary>
    /// Serialized, so it can start above zero, but the text and cubes only reflect it after the
    /// first PlusCount or MinusCount.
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
            _whiteMouseButton.gameObject.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _playerInside = false;
            _whiteMouseButton.gameObject.SetActive(false);
        }
    }

    private void Update()
    {
        if (_playerInside)
        {
            // A click only opens the panel. Once it is open, only E closes it, so clicks on the
            // panel itself leave it open.
            if (Input.GetKeyDown(KeyCode.E) || Input.GetMouseButtonDown(0))
            {
                if (_panelActive == false)
                {
                    _panelActive = true;
                    _playerScript.canMove = false;
                    _whiteMouseButton.gameObject.SetActive(false);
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

    #region SwitchsOnOff
    /// <summary>
    /// Public with no callers in this file. At 4 it does nothing, so no sound plays either.
    /// </summary>
    public void PlusCount()
    {
        if (_count < 4)
        {
            _count = _count + 1;
            UpdateCountText();
            UpdateCubes();
            _audioManager.PlayOneShot("Cube Plus");
        }
    }

    public void MinusCount()
    {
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
        // Needs at least four entries in _cubes, and shows the first _count of them: with _count
        // 2, cubes 0 and 1 are on and cubes 2 and 3 are off.
        for (int c = 0; c < 4; c++)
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
    #endregion

    public void ClosePanel()
    {
        _panelActive = false;
        _playerScript.canMove = true;
        // The prompt stays hidden after closing even while the player is still inside; it
        // reappears only on the next trigger entry.
        _whiteMouseButton.gameObject.SetActive(false);
        _secondaryCamera.enabled = false;
        _mainCamera.enabled = true;
        HidePanel();
        _audioManager.PlayOneShot("Computer Off");
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
}
