/*
 * Makes one heart icon pulse according to PlayerScript.life, read every frame: life 3 pulses
 * Heart3, 2 pulses Heart2 and 1 pulses Heart1. Any other value, including 0, stops all three. Each
 * branch writes all three Animator bools, so a heart that pulsed earlier is switched off when life
 * changes.
 */
using UnityEngine;

public class HeartAnimatorController : MonoBehaviour
{
    private PlayerScript _player;
    [SerializeField]
    private GameObject[] _hearts;

    private Animator _anim;
    private Animator _anim2;
    private Animator _anim3;

    // Start is called before the first frame update
    void Start()
    {
        _player = GameObject.Find("Player").GetComponent<PlayerScript>();

        // The hearts are found by object name, so objects named "Heart1", "Heart2" and "Heart3"
        // must exist in the scene at start.
        _anim = GameObject.Find("Heart1").GetComponent<Animator>();
        _anim2 = GameObject.Find("Heart2").GetComponent<Animator>();
        _anim3 = GameObject.Find("Heart3").GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(_player.life == 3)
        {
            _anim3.SetBool("Pulse", true);
            _anim2.SetBool("Pulse", false);
            _anim.SetBool("Pulse", false);            
        }

        else if (_player.life == 2)
        {
            _anim3.SetBool("Pulse", false);
            _anim2.SetBool("Pulse", true);
            _anim.SetBool("Pulse", false);
        }

        else if (_player.life == 1)
        {
            _anim3.SetBool("Pulse", false);
            _anim2.SetBool("Pulse", false);
            _anim.SetBool("Pulse", true);
        }

        else
        {
            _anim3.SetBool("Pulse", false);
            _anim2.SetBool("Pulse", false);
            _anim.SetBool("Pulse", false);
        }
    }
}
