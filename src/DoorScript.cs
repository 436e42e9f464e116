/*
 * Slides a pair of door leaves open while the player stands in this trigger and the shared unlock
 * table marks this door as unlocked. The leaves slide shut whenever the player is outside. Start
 * records each leaf's closed position and works out its open target, and Update then moves the
 * leaves toward one or the other each frame. The open and close sounds play once per visit,
 * guarded by two flags that the trigger callbacks reset.
 */
using UnityEngine;


public class DoorScript : MonoBehaviour
{
    [SerializeField] private GameObject _doorR;
    [SerializeField] private GameObject _doorL;
    [SerializeField] private bool _open;
    private float _speed = 1.0f;
    private Vector3 _initialPositionDoorR;
    private Vector3 _initialPositionDoorL;
    private Vector3 _endPositionDoorR;
    private Vector3 _endPositionDoorL;
    private ProjectorScript _projectorScript;
    /// <summary>
    /// One-based: entry _doorId - 1 of OpenDoorManager.door must equal 1 before the door will open,
    /// so door 1 reads index 0.
    /// </summary>
    [SerializeField] private int _doorId;
    private OpenDoorManager _openDoorManager;
    private AudioManager _audioManager;
    /// <summary>
    /// Set after the open sound plays and cleared on exit, so each visit plays it at most once.
    /// </summary>
    private bool _playAudioOnceOpen;
    private bool _playAudioOnceClose;

    void Start()
    {
        _initialPositionDoorR = _doorR.transform.position;
        _initialPositionDoorL = _doorL.transform.position;
        _endPositionDoorR = _initialPositionDoorR;
        _endPositionDoorL = _initialPositionDoorL;
        // Door 3 opens vertically: right leaf rises 1.36, left leaf drops 2.0; other doors slide
        // apart 1.36 on x and keep their height.
        if (_doorId == 3)
        {
            _endPositionDoorR.y = _initialPositionDoorR.y + 1.36f;
            _endPositionDoorL.y = _initialPositionDoorL.y - 2.0f;
        }
        else
        {
            _endPositionDoorR.x = _initialPositionDoorR.x - 1.36f;
            _endPositionDoorL.x = _initialPositionDoorL.x + 1.36f;
        }
        _projectorScript = GameObject.Find("projector").GetComponent<ProjectorScript>();
        _openDoorManager = GameObject.Find("Door Manager").GetComponent<OpenDoorManager>();
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    void Update()
    {
        // While the player is inside but the door is still locked, neither branch moves the
        // leaves, so they stay where they are.
        if (_open == true)
        {
            if(_openDoorManager.door[_doorId - 1] == 1)
            {
                OpenDoor();
                if(_playAudioOnceOpen == false)
                {
                    _audioManager.PlayOneShot("Door Open");
                    _playAudioOnceOpen = true;
                }
            }
        }
        else
        {
            CloseDoor();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _open = true;
            _playAudioOnceClose = false;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _open = false;
            _playAudioOnceOpen = false;
            // The close sound is skipped for a locked door, since such a door never opened.
            if(_playAudioOnceClose == false && _openDoorManager.door[_doorId - 1] == 1)
            {
                _audioManager.PlayOneShot("Door Close");
                _playAudioOnceClose = true;
            }
        }
    }

    /// <summary>
    /// Moves both leaves at 2 units per second (_speed times 2) toward the open targets. A leaf
    /// stops once it passes its target, so it can overshoot by up to one frame's step.
    /// </summary>
    private void OpenDoor()
    {
        // Horizontal doors compare world x against the target; anything else, including door 3,
        // falls to the vertical branch, where a horizontal door is already at its target height.
        if (_doorR.transform.position.x > _endPositionDoorR.x && _doorId != 3)
        {
            // Translate moves along each leaf's own axes, while the checks above read world
            // positions.
            _doorR.transform.Translate(Vector3.left * _speed * 2f * Time.deltaTime);
            _doorL.transform.Translate(Vector3.right * _speed * 2f * Time.deltaTime);
        }
        else if (_doorL.transform.position.y > _endPositionDoorL.y)
        {
            _doorR.transform.Translate(Vector3.up * _speed * 2f * Time.deltaTime);
            _doorL.transform.Translate(Vector3.down * _speed * 2f * Time.deltaTime);
        }
    }

    private void CloseDoor()
    {
        // Works like OpenDoor in reverse. It stops once the right leaf is back at or past its
        // recorded x, or, for door 3, once the left leaf is back at its recorded height.
        if (_doorR.transform.position.x < _initialPositionDoorR.x && _doorId != 3)
        {
            _doorR.transform.Translate(Vector3.right * _speed * 2f * Time.deltaTime);
            _doorL.transform.Translate(Vector3.left * _speed * 2f * Time.deltaTime);
        }
        else if (_doorL.transform.position.y < _initialPositionDoorL.y)
        {
            _doorR.transform.Translate(Vector3.down * _speed * 2f * Time.deltaTime);
            _doorL.transform.Translate(Vector3.up * _speed * 2f * Time.deltaTime);
        }
    }
}
