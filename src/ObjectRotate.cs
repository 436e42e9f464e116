/*
 * Spins the object about its local up axis at 30 degrees per second.
 */
using UnityEngine;

public class ObjectRotate : MonoBehaviour
{
    private float _rotationSpeed = 30f;

    void Update()
    {
        transform.Rotate(Vector3.up, _rotationSpeed * Time.deltaTime);
    }
}
