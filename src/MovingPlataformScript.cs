/*
 * Platform that starts moving forward at 2.5 units per second once the player steps on, carrying
 * them as a child. It stops after passing 10 units beyond its starting z.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MovingPlataformScript : MonoBehaviour
{
    private float _position;
    private float _speed = 2.5f;
    private bool _move;
    [SerializeField] private GameObject _player;


    void Start()
    {
        _position = transform.position.z;
    }

    void Update()
    {
        if (_move)
        {
            if (transform.position.z <= _position + 10)
            {
                transform.Translate(Vector3.forward * _speed * Time.deltaTime);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // _move is never cleared, so the platform stays at its far end.
            _move = true;
            _player.transform.parent = transform;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _player.transform.parent = null;
        }
    }

    IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(2.0f);
    }
}
