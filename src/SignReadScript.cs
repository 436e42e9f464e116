/*
 * A readable sign: while the player is in the trigger, E or a left click toggles the sign panel,
 * swapping it with the prompt image and playing a page sound on open. Leaving the trigger hides
 * both.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignReadScript : MonoBehaviour
{
    [SerializeField] private UnityEngine.UI.Image _mouseImage;
    [SerializeField] private GameObject _signPanel;
    private bool _panelActive;
    private bool _playerInside;
    private AudioManager _audioManager;

    private void Start()
    {
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    void Update()
    {
        if (_playerInside)
        {
            // GetKeyDown and GetMouseButtonDown fire once per press, so one press toggles the
            // panel once instead of every frame.
            if (Input.GetKeyDown(KeyCode.E) || Input.GetMouseButtonDown(0))
            {
                if(!_panelActive)
                {
                    _audioManager.PlayOneShot("Page Sound");
                    ShowPanel();
                    HideEKeyboard();
                }
                else
                {
                    HidePanel();
                    ShowEKeyboard();
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _playerInside = true;
            ShowEKeyboard();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _playerInside = false;
            HideEKeyboard();
            // HidePanel also clears _panelActive, so re-entering starts with the panel closed.
            HidePanel();
        }
    }

    void ShowPanel()
    {
        _signPanel.gameObject.SetActive(true);
        // The flag is kept with the panel state so the toggle in Update reads the right
        // branch.
        _panelActive = true;
    }
    void HidePanel()
    {
        _signPanel.gameObject.SetActive(false);
        _panelActive = false;
    }

    void ShowEKeyboard()
    {
        _mouseImage.gameObject.SetActive(true);
    }
    void HideEKeyboard()
    {
        _mouseImage.gameObject.SetActive(false);
    }

}
