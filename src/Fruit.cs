/*
 * Spins this object every frame at _rotationSpeed times _speedFactor degrees per second: around
 * its local forward axis for ID 1, or its local up axis for ID 2. Any other ID stays still, and so
 * does a speed factor of 0.
 */
using UnityEngine;

public class Fruit : MonoBehaviour
{
    [SerializeField]
    private float _rotationSpeed = 100f;

    [SerializeField]
    private float _speedFactor;

    [SerializeField]
    private int _fruitID;

    void Update()
    {
        if (_fruitID == 1)
        {
            transform.Rotate(Vector3.forward * (_rotationSpeed * _speedFactor * Time.deltaTime));            
        }

        else if (_fruitID == 2)
        {
            transform.Rotate(Vector3.up * (_rotationSpeed * _speedFactor * Time.deltaTime));
        }
    }
}
