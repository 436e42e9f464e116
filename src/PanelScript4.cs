/*
 * A console puzzle like PanelScript3, with 3 as its answer. From inside the trigger, E or a left
 * click opens the panel, freezes movement, switches to the secondary camera and frees the cursor.
 * RightButton shows three cubes and the number 3 and calls LifeUp once, while buttons 4, 5 and 6
 * turn red and each call Damage once. ClosePanel restores camera, cursor and movement, and the
 * panel is hidden while life is below 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelScript4 : MonoBehaviour
{
    [SerializeField] private Image _whiteMouseButton;
    [SerializeField] private Camera _mainCamera, _secondaryCamera;
    [SerializeField] private Text _textButton;
    /// <summary>
    /// Must hold at least _maxCubes objects, since UpdateCubes indexes each one.
    /// </summary>
    [SerializeField] private GameObject[] _cubes;
    private PlayerScript _playerScript;
    private bool _panelActive;
    private bool _playerInside;
    [SerializeField] private GameObject _panelPanel;
    [SerializeField]
    private int _count;
    [SerializeField] private Button _button4,_button5, _button6, _button3;
    [SerializeField] private int _maxCubes;
    /// <summary>
    /// Each flag limits its button's life change and sound to the first press; the colour is set on
    /// every press.
    /// </summary>
    private bool  _alreadyPressed4, _alreadyPressed5, _alreadyPressed6, _alreadyPressed3;
    private AudioManager _audioManager;

    void Start()
    {
        _playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    void Update()
    {
        ReadInput();
        // Hides just the panel object; cameras, cursor and movement keep their current state.
        if (_playerScript.life < 1)
        {
            HidePanel();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _playerInside = true;
            _whiteMouseButton.gameObject.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _playerInside = false;
            _whiteMouseButton.gameObject.SetActive(false);
        }
    }

    void ReadInput()
    {
        if (_playerInside)
        {
            // Opening takes a click or E, but closing takes E only, so clicks on the panel's
            // buttons leave it open.
            if (Input.GetKeyDown(KeyCode.E) || Input.GetMouseButtonDown(0))
            {
                if (!_panelActive)
                {
                    _panelActive = true;
                    _playerScript.canMove = false;
                    _whiteMouseButton.gameObject.SetActive(false);
                    // Camera and cursor changes here are reversed one by one in ClosePanel.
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

    void ShowPanel()
    {
        _panelPanel.gameObject.SetActive(true);
    }
    void HidePanel()
    {
        _panelPanel.gameObject.SetActive(false);
    }


    public void RightButton()
    {
        // The answer is fixed at 3, so the text shows "3" and the first three cubes are active.
        _count = 3;
        UpdateCountText();
        UpdateCubes();
        _button3.image.color = Color.green;
        if (!_alreadyPressed3)
        {
            _playerScript.LifeUp();
            _alreadyPressed3 = true;
            _audioManager.PlayOneShot("Right");
        }
    }

    public void WrongButton4()
    {
        _button4.image.color = Color.red;
        if (!_alreadyPressed4)
        {
            _playerScript.Damage();
            _alreadyPressed4 = true;
            _audioManager.PlayOneShot("Wrong");
        }
    }

    public void WrongButton5()
    {
        _button5.image.color = Color.red;
        if (!_alreadyPressed5)
        {
            _playerScript.Damage();
            _alreadyPressed5 = true;
            _audioManager.PlayOneShot("Wrong");
        }

    }

    public void WrongButton6()
    {
        _button6.image.color = Color.red;
        if (!_alreadyPressed6)
        {
            _playerScript.Damage();
            _alreadyPressed6 = true;
            _audioManager.PlayOneShot("Wrong");
        }
    }


    void UpdateCountText()
    {
        _textButton.text = string.Empty + _count;
    }
    void UpdateCubes()
    {
        // Example: _maxCubes 6 and _count 3 turn on indices 0 to 2 and turn off 3 to 5.
        for (int c = 0; c < _maxCubes; c++)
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

    /// <summary>
    /// Public, so a UI close button can call it as well as the E key in ReadInput.
    /// </summary>
    public void ClosePanel()
    {
        _panelActive = false;
        _playerScript.canMove = true;
        _whiteMouseButton.gameObject.SetActive(true);
        _secondaryCamera.enabled = false;
        _mainCamera.enabled = true;
        HidePanel();
        _audioManager.PlayOneShot("Computer Off");
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
}
