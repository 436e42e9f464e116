/*
 * Floor button that sinks while the player stands on it, rises when they leave, and on its first
 * press scores against the level's current stage. Each stage has one right button, counted only in
 * the matching area: 1 in stage 1, 8 in stage 2 and 10 in stage 3. A right button restores life in
 * stages 1 and 2, and a wrong one in the area deals damage. Either way, the yellow number is
 * swapped for the second one.
 */
using UnityEngine;

public class GroundButton : MonoBehaviour
{
    [SerializeField] private int _buttonID;
    [SerializeField] private bool _pressed;
    private Level3Manager _level3Manager;
    private PlayerScript _playerScript;
    private float _speed = 0.1f;
    private float _downSpeed = 0.5f;
    private bool _buttonAlreadyPressed;
    [SerializeField] private int _buttonArea;
    private AudioManager _audioManager;
    [SerializeField] private GameObject _yellowNumber;
    [SerializeField] private GameObject _secondCollorNumber;

    void Start()
    {
        _level3Manager = GameObject.Find("LevelManager").GetComponent<Level3Manager>();
        _playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    void Update()
    {
        if (_pressed)
        {
            // Translate moves along the button's local forward axis, while these limits read world
            // y: down to -0.25 at 0.5 per second, and back up to -0.06 at 0.1 per second.
            if (transform.position.y > -0.25)
            {
                transform.Translate(-Vector3.forward * _downSpeed * Time.deltaTime);
            }
        }
        if (!_pressed)
        {
            if (transform.position.y < -0.06)
            {
                transform.Translate(Vector3.forward * _speed * Time.deltaTime);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _pressed = true;
            if (_buttonID == 1 && _level3Manager.stage == 1 && _buttonArea == 1 && _buttonAlreadyPressed == false)
            {
                _playerScript.LifeUp();
                _audioManager.PlayOneShot("Right");
                _yellowNumber.SetActive(false);
                _secondCollorNumber.SetActive(true);
            }
            else if (_buttonID != 1 && _level3Manager.stage == 1 && _buttonAlreadyPressed == false && _buttonArea == 1)
            {
                _playerScript.Damage();
                _audioManager.PlayOneShot("Wrong");
                _yellowNumber.SetActive(false);
                _secondCollorNumber.SetActive(true);
            }

            if (_buttonID == 8 && _level3Manager.stage == 2 && _buttonArea == 2 && _buttonAlreadyPressed == false)
            {
                _playerScript.LifeUp();
                _audioManager.PlayOneShot("Right");
                _yellowNumber.SetActive(false);
                _secondCollorNumber.SetActive(true);
            }
            else if (_buttonID != 8 && _level3Manager.stage == 2 && _buttonAlreadyPressed == false && _buttonArea == 2)
            {
                _playerScript.Damage();
                _audioManager.PlayOneShot("Wrong");
                _yellowNumber.SetActive(false);
                _secondCollorNumber.SetActive(true);
            }

            // The right button of stage 3 gives no life; it only swaps the numbers.
            if (_buttonID != 10 && _level3Manager.stage == 3 && _buttonAlreadyPressed == false && _buttonArea == 3)
            {
                _playerScript.Damage();
                _audioManager.PlayOneShot("Wrong");
                _yellowNumber.SetActive(false);
                _secondCollorNumber.SetActive(true);
            }
            else if (_buttonID == 10 && _level3Manager.stage == 3 && _buttonAlreadyPressed == false && _buttonArea == 3)
            {
                _yellowNumber.SetActive(false);
                _secondCollorNumber.SetActive(true);
            }

            // Set on every first entry, even when no branch matched, so a button stepped on while
            // its area is not the current stage can never score later. The level manager still
            // hears every entry, repeats included.
            _buttonAlreadyPressed = true;
            _level3Manager.ButtonID(_buttonID);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _pressed = false;
        }
    }
}
