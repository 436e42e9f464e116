using UnityEngine;

/// <summary>
/// Third-person camera on "Main Camera": while active, the mouse turns it round the player and tilts
/// it, and it keeps its distance behind and above the player, facing it. Inactive, it holds still.
/// </summary>
public class CameraController : MonoBehaviour
{
    public bool active = true;
    [SerializeField] private float _distance = 6f;
    [SerializeField] private float _mouseSpeed = 3f;
    [SerializeField] private float _minTilt = 5f;
    [SerializeField] private float _maxTilt = 60f;
    private float _yaw;
    private float _tilt = 20f;
    private Transform _player;

    void Start()
    {
        _player = GameObject.Find("Player").transform;
        _yaw = transform.eulerAngles.y;
    }

    void Update()
    {
        if (active)
        {
            // Mouse X turns round the player, Mouse Y tilts, the tilt held between its limits.
            _yaw += Input.GetAxis("Mouse X") * _mouseSpeed;
            _tilt = Mathf.Clamp(_tilt - Input.GetAxis("Mouse Y") * _mouseSpeed, _minTilt, _maxTilt);
            transform.rotation = Quaternion.Euler(_tilt, _yaw, 0f);
            transform.position = _player.position - transform.forward * _distance;
        }
    }
}
