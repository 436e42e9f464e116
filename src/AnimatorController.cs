/*
 * Copies PlayerScript state into Animator parameters every frame, but only while canMove is true.
 * "Move" is on while any WASD or arrow key is held, and "Grounded" follows the player's teste
 * flag. When movement is disabled, "Move" is forced off and "Grounded" keeps its last value.
 */
using UnityEngine;

public class AnimatorController : MonoBehaviour
{
    private Animator _anim;
    private PlayerScript _player;

    // Start is called before the first frame update
    void Start()
    {
        // Both lookups read this same GameObject, so an Animator and a PlayerScript must sit
        // beside this component.
        _anim = GetComponent<Animator>();
        _player = GetComponent<PlayerScript>();
    }

    // Update is called once per frame
    void Update()
    {
        if(_player.canMove)
        {
            if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.D) || 
            Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
            {
                _anim.SetBool("Move", true);
            }
            else
            {
                _anim.SetBool("Move", false);
            }

            if (_player.teste == true)
            {
                _anim.SetBool("Grounded", true);
            }
            else
            {
                _anim.SetBool("Grounded", false);
            }
        }

        else if (_player.canMove == false)
        {
            _anim.SetBool("Move", false);
        }
    }
}
