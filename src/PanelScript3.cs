/*
 * A console puzzle the player uses from inside its trigger. E or a left click opens the panel:
 * movement stops, the view moves to the secondary camera and the cursor is freed for the UI
 * buttons. The right button sets the answer 6 on the text and cube display and calls LifeUp once,
 * and each wrong button turns red and calls Damage once. ClosePanel reverses the opening steps,
 * and when life falls below 1 the panel is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelScript3 : MonoBehaviour
{
    [SerializeField] private Image _whiteMouseImage;
    [SerializeField] private Camera _mainCamera, _secondaryCamera;
    [SerializeField] private Text _textButton;
    /// <summary>
    /// Visual count of cubes; must hold at least _maxCubes entries for UpdateCubes.
    /// </summary>
    [SerializeField] private GameObject[] _cubes;
    private PlayerScript _playerScript;
    private bool _panelActive;
    private bool _playerInside;
    [SerializeField] private GameObject _panelPanel;
    [SerializeField]
    private int _count;
    [SerializeField] private Button _button2, _button7, _button9, _button4;
    [SerializeField] private int _maxCubes;
    /// <summary>
    /// One flag per button, so repeated clicks still recolour it but apply the life change and
    /// sound only the first time.
    /// </summary>
    private bool _alreadyPressed2, _alreadyPressed7, _alreadyPressed9, _alreadyPressed4;
    private AudioManager _audioManager;

    void Start()
    {
        _playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    void Update()
    {
        ReadInput();
        // Only the panel object is hidden here; the cameras, cursor and canMove are left as they
        // were.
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
            _whiteMouseImage.gameObject.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _playerInside = false;
            _whiteMouseImage.gameObject.SetActive(false);
        }
    }

    void ReadInput()
    {
        if (_playerInside)
        {
            // A click or E opens the panel, but once it is open only E closes it, so clicking the
            // panel's buttons does not shut it.
            if (Input.GetKeyDown(KeyCode.E) || Input.GetMouseButtonDown(0))
            {
                if (!_panelActive)
                {
                    _panelActive = true;
                    _playerScript.canMove = false;
                    _whiteMouseImage.gameObject.SetActive(false);
                    // The cameras switch and the cursor is unlocked so the UI can be clicked;
                    // ClosePanel undoes each step in the same way.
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
        // The answer is fixed at 6: the text reads "6" and UpdateCubes shows the first six cubes.
        _count = 6;
        UpdateCountText();
        UpdateCubes();
        _button4.image.color = Color.green;
        if (!_alreadyPressed4)
        {
            _playerScript.LifeUp();
            _alreadyPressed4 = true;
            _audioManager.PlayOneShot("Right");
        }
    }

    public void WrongButton2()
    {
        _button2.image.color = Color.red;
        if (!_alreadyPressed2)
        {
            _playerScript.Damage();
            _alreadyPressed2 = true;
            _audioManager.PlayOneShot("Wrong");
        }
    }

    public void WrongButton7()
    {
        _button7.image.color = Color.red;
        if (!_alreadyPressed7)
        {
            _playerScript.Damage();
            _alreadyPressed7 = true;
            _audioManager.PlayOneShot("Wrong");
        }

    }

    public void WrongButton9()
    {
        _button9.image.color = Color.red;
        if (!_alreadyPressed9)
        {
            _playerScript.Damage();
            _alreadyPressed9 = true;
            _audioManager.PlayOneShot("Wrong");
        }
    }


    void UpdateCountText()
    {
        _textButton.text = string.Empty + _count;
    }
    void UpdateCubes()
    {
        // Example: _maxCubes 9 and _count 6 activate indices 0 to 5 and deactivate 6 to 8.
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
    /// Public, so it can be wired to a close button as well as reached by E in ReadInput.
    /// </summary>
    public void ClosePanel()
    {
        _panelActive = false;
        _playerScript.canMove = true;
        _whiteMouseImage.gameObject.SetActive(true);
        _secondaryCamera.enabled = false;
        _mainCamera.enabled = true;
        HidePanel();
        _audioManager.PlayOneShot("Computer Off");
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
}
