/*
 * Bobs the object up and down at 0.5 units per second, within 0.3 above and below its start
 * height.
 */
using UnityEngine;

public class FloatObject : MonoBehaviour
{
    private Vector3 _initialposition;
    private float _maxUp = 0.3f;
    private float _maxDown = 0.3f;
    private float _speed = 0.5f;
    private int _direction = 1;

    void Start()
    {
        _initialposition = transform.position;
        // Start turns both offsets into absolute heights: from y 1.0 the bounds become 1.3 and
        // 0.7.
        _maxUp = _maxUp + _initialposition.y;
        _maxDown = _initialposition.y - _maxDown;
    }

    void Update()
    {
        if (transform.position.y > _maxUp)
        {
            _direction = -1;
        }
        else if (transform.position.y < _maxDown)
        {
            _direction = 1;
        }
        transform.Translate(Vector3.up * _direction * _speed * Time.deltaTime);
    }
}
