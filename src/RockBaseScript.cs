/*
 * A rock in level 2 that reveals whether it is the right or wrong choice while E or the left mouse
 * is held inside its trigger. A right rock swaps in its right sphere and hides three arrows; on
 * first use it calls LifeUp if life is below 3, raises Level2Manager.rightChoice and asks for the
 * end-level check. A wrong rock swaps in its wrong sphere and calls Damage once. The E-key canvas
 * follows the player entering or leaving and is hidden while life is below 1.
 */
using UnityEngine;

public class RockBaseScript : MonoBehaviour
{
    [SerializeField] private Canvas _rockCanvas;
    /// <summary>
    /// Set in the Inspector: true marks the right rock, false a wrong one.
    /// </summary>
    [SerializeField] private bool _rightOrWrong;
    [SerializeField] private GameObject _wrongSphere, _rightSphere, _defaultSphere, _selfArrow, _arrow1, _arrow2;
    private Level2Manager _level2Manager;
    private bool _wasPressedBefore;
    private PlayerScript _playerScript;
    private AudioManager _audioManager;


    private void Start()
    {
        _level2Manager = GameObject.Find("LevelManager").GetComponent<Level2Manager>();
        _playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }
    void Update()
    {
        if (_playerScript.life<1)
        {
            HideEKey();
        }
    }

    void OnTriggerStay(Collider other)
    {
        // GetKey and GetMouseButton report a held state, so this runs on every physics step while
        // pressed and for any collider inside; _wasPressedBefore keeps the effects to one time.
        if (Input.GetKey(KeyCode.E) || Input.GetMouseButton(0))
        {
            if (_rightOrWrong)
            {
                _defaultSphere.gameObject.SetActive(false);
                _rightSphere.gameObject.SetActive(true);
                _selfArrow.SetActive(false);
                _arrow1.SetActive(false);
                _arrow2.SetActive(false);
                

                if (!_wasPressedBefore)
                {
                    if(_playerScript.life < 3)
                    {
                        _playerScript.LifeUp();
                    }
                    _audioManager.Play("Right");
                    // rightChoice is raised before EndLevelCheck so the check counts this rock.
                    _level2Manager.rightChoice = _level2Manager.rightChoice + 1;
                    _wasPressedBefore = true;
                    _level2Manager.EndLevelCheck();
                }
            }
            
        }

        if (Input.GetKey(KeyCode.E) || Input.GetMouseButton(0))
        {
            if (_rightOrWrong == false)
            {
                _defaultSphere.gameObject.SetActive(false);
                _wrongSphere.gameObject.SetActive(true);
                // A wrong rock hides only its own arrow; _arrow1 and _arrow2 stay as they are.
                _selfArrow.SetActive(false);

                if (!_wasPressedBefore)
                {
                    _audioManager.Play("Wrong");
                    _playerScript.Damage();
                    _wasPressedBefore = true;
                }


            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            ShowEKey();     
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            HideEKey();
        }
    }

    void ShowEKey()
    {
        _rockCanvas.gameObject.SetActive(true);
    }
    void HideEKey()
    {
        _rockCanvas.gameObject.SetActive(false);
    }

    void WrongSphere() 
    {
       
    }
}
