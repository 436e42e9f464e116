/*
 * A level 1 sign that counts up to its _signID. Holding the left mouse while the player is in the
 * trigger opens the panel, stops movement and the camera, and starts the timer in Update. Every
 * 1.5 seconds the timer lights the next image and shows the next number in a brighter colour with
 * a matching clip. WaitTime allows closing after _time seconds; the next physics step without the
 * mouse held then closes the sign, shows the 3D number and, on the first visit, raises
 * Level1Manager.signsRead and checks for the level's end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SignScript : MonoBehaviour
{
    [SerializeField] private UnityEngine.UI.Image _eKeyboard;
    [SerializeField] private GameObject _signPanel;
    private bool _panelActive;
    private PlayerScript _playerScript;
    private CameraController _cameraController;
    [SerializeField] private UnityEngine.UI.RawImage[] _images;
    /// <summary>
    /// Inspector base for the close delay; Start turns it into the real wait.
    /// </summary>
    [SerializeField] private float _time;
    private float _timeRate = 1.5f;
    private float _timer;
    private bool _timerRunning, _canClose;
    int _timeCount;
    [SerializeField] private Text _numbers;
    [SerializeField] private int _signID;
    [SerializeField] private float _R, _G, _B;
    private float _rRate, _gRate, _bRate;
    private Level1Manager _level1Manager;
    private bool _signRepead;
    private AudioManager _signAudioManager, _audioManager;
    [SerializeField] private GameObject _3DNumber;
    private bool _alreadyVisited;
    private bool _alreadyPlayedSound;

    private void Start()
    {
        _playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();
        _cameraController= GameObject.Find("Main Camera").GetComponent<CameraController>();
        // Example: _time 1.5 and _signID 3 give 1.5 × 3 + 1.5 = 6 seconds before the sign can
        // close.
        _time *= _signID;
        _time += 1.5f;
        _level1Manager = GameObject.Find("LevelManager").GetComponent<Level1Manager>();

        // Colour channels are entered as 0 to 255, scaled to 0 to 1, then split by _signID into a
        // per-step rate; zero channels skip both steps. Example: _R 255 and _signID 3 give 1/3 per
        // step.
        if (_R != 0)
            _R = _R / 255;
        if (_G != 0)
            _G = _G / 255;
        if (_B != 0)
            _B = _B / 255;
        if (_R != 0)
            _R = _R / _signID;
        if (_G != 0)
            _G = _G / _signID;
        if (_B != 0)
            _B = _B / _signID;
        _rRate = _R;
        _gRate = _G;
        _bRate = _B;
        _signAudioManager = GameObject.Find("SignAudioManager").GetComponent<AudioManager>();
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }
    void Update()
    {
        if (_timerRunning)
        {
            _timer += Time.deltaTime;
            {
                // _timeRate holds the time of the next step, 1.5, 3, 4.5 and so on, and _timeCount
                // stops the steps after _signID of them.
                if (_timer >= _timeRate && _timeCount < _signID)
                {

                    // _images needs at least _signID entries; they turn white one per step, and
                    // HidePanel blackens them again.
                    _images[_timeCount].color = new Color(1f, 1f, 1f, 1f);

                    
                    // The colour is applied before it grows, so step n shows n times the rate and
                    // step _signID reaches the entered colour.
                    _numbers.color = new Color(_R, _G, _B, 1);
                    _R += _rRate;
                    _G += _gRate;
                    _B += _bRate;
                    
                   

                    _numbers.text = string.Empty + (_timeCount + 1);
                    // The clip is picked by the step number as a string, "1" for the first step.
                    _signAudioManager.PlayOneShot((_timeCount + 1).ToString());
                    _timeCount++;
                    _timeRate = _timeRate + 1.5f;

                }
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            ShowEKeyboard();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            HideEKeyboard();
            HidePanel();
        }
    }

    void OnTriggerStay(Collider other)
    {
        // The panel opens while the mouse is held; once _canClose is set, any step with the mouse
        // released takes the close branch.
        if (other.tag == "Player" && Input.GetMouseButton(0))
        {
            if (!_panelActive)
            {
                _audioManager.PlayOneShot("Page Sound");
                ShowPanel();
                HideEKeyboard();
                _playerScript.canMove = false;
                _cameraController.active = false;
                _timer = 0f;
                _timerRunning = true;
                // Each opening starts its own wait, so closing is allowed only _time seconds after
                // that opening.
                StartCoroutine(WaitTime());

                if (!_signRepead)
                {
                   
                    _signRepead = true;
                }
            }
        }
        else if (other.tag == "Player" && _canClose)
        {
            _3DNumber.SetActive(true);
            _playerScript.canMove = true;
            _cameraController.active = true;
            HidePanel();
            ShowEKeyboard();
            _canClose = false;
            // Reset so a reread starts counting again at 1.5 seconds, from the first colour step.
            _timeRate = 1.5f;
            _R = _rRate;
            _G = _gRate;
            _B = _bRate;
            // signsRead rises once per sign however often it is reread; the UI is updated before
            // EndLevelCheck runs.
            if (!_alreadyVisited)
            {
                _audioManager.PlayOneShot("Magical Number");
                _level1Manager.signsRead =_level1Manager.signsRead + 1;
                _level1Manager.UpdateLevel1UI();
                _level1Manager.EndLevelCheck();
                _alreadyVisited = true;
            }
        }

    }
        


    void ShowPanel()
    {
       _signPanel.gameObject.SetActive(true);
       _panelActive = true;
    }
    void HidePanel()
    {
        _signPanel.gameObject.SetActive(false);
        _panelActive = false;
        // Only the first _signID images are reset, the ones Update can light.
        for (int c = 0; c < _signID; c++)
        {
            _images[c].color = new Color(0f, 0f, 0f, 1f);
        }
        // Stopping the timer and zeroing the step count here means the next opening starts again
        // from the first image.
        _timerRunning = false;
        _timeCount = 0;
    }

    void ShowEKeyboard()
    {
        _eKeyboard.gameObject.SetActive(true);
    }
    void HideEKeyboard()
    {
        _eKeyboard.gameObject.SetActive(false);
    }

    IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(_time);
        // Set only after the wait; the close branch clears it again.
        _canClose = true;
    }
    
}
