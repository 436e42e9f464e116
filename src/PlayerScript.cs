/*
 * Moves and turns a CharacterController relative to the camera, tracks ground contact with
 * slope-aware raycasts, and keeps a life count that it reports to UIManager and AudioManager.
 * Update works out the ground data first, then applies movement and rotation only while canMove is
 * true. Other scripts read teste and life, and they set canMove to freeze the player.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    private Vector3 _movimento;
    private CharacterController _controle;
    private float _velocidadeDoPulo;
    private float _velocidadeDeQueda;

    [SerializeField]
    private LayerMask _chao;
    public bool teste;

    [SerializeField]
    private float _groundAngle;
    private Vector3 _forward;
    private RaycastHit _hitinfo;
    private Vector3 _diagonal;
    [SerializeField]
    private float _angle;
    private Quaternion _targetRotation;
    public Transform cam;

    private UIManager _uiManager;

    [SerializeField]
    private float _velocidade = 6f;
    [SerializeField]
    private float _gravidade = 10f;
    [SerializeField]
    private float _alturaDoPulo = 2f;
    [SerializeField]
    private float _distanciaDoChao = 0.1f;
    [SerializeField]
    private float _diagonalDistance = 0.15f;
    [SerializeField]
    private float _turnSpeed = 10f;

    [SerializeField]
    public int life = 3;

    private AudioManager _audioManager;

    public bool canMove = true;

    // Start is called before the first frame update
    void Start()
    {
        _controle = GetComponent<CharacterController>();
        cam = Camera.main.transform;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        _uiManager = GameObject.Find("Canvas").GetComponent<UIManager>();

        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {
        float moveHorizontal = Input.GetAxisRaw("Horizontal");
        float moveVertical = Input.GetAxisRaw("Vertical");
        if(Input.GetKey("escape"))
        {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }

        // The order matters: calculateFoward fills _hitinfo, CalculateAngle reads that hit, and
        // EstaNoChao needs both the angle and _forward from this frame.
        calculateFoward();
        CalculateAngle(teste);
        teste = EstaNoChao();

        CalculateDirection(moveHorizontal, moveVertical);

        if(canMove)
        {
            Movimentar(moveHorizontal, moveVertical, teste);
            Rotate(moveHorizontal, moveVertical);
        }
    }

    private void Movimentar(float moveHorizontal, float moveVertical, bool teste)
    {
        // Fall speed drops by _gravidade per second while airborne and resets to zero on landing;
        // after 0.5 s in the air with a gravity of 10, it is -5.
        if (!_controle.isGrounded)
        {
            _velocidadeDeQueda -= _gravidade * Time.deltaTime;
        }
        else
        {
            _velocidadeDeQueda = 0f;
        }

        Vector3 forward = cam.forward;
        Vector3 right = cam.right;
        forward.y = 0;
        right.y = 0;
        forward = forward.normalized;
        right = right.normalized;
        
        _movimento = forward * moveVertical + right * moveHorizontal;

        // Normalizing first keeps diagonal speed the same: input (1,1) has a length of about 1.41,
        // and after this step it moves at exactly _velocidade.
        _movimento = _movimento.normalized * _velocidade;
        _movimento = _movimento + (Vector3.up * _velocidadeDeQueda);
        _controle.Move(_movimento * Time.deltaTime);
        
        if(transform.position.y < -50f)
        {
            transform.position = new Vector3(0f, 2f, 0f);
            Damage();
            _uiManager.HeartDown(life);
        }
    }

    private bool EstaNoChao()
    {
        // On flat ground the normal points up and the facing is horizontal, which gives 90°, so a
        // straight-down ray is used; any other angle uses the _diagonal ray instead.
        if (_groundAngle >= 88f && _groundAngle <= 93f)
        {
            Debug.DrawRay(this.transform.position, Vector3.down * _distanciaDoChao, Color.green);
            return Physics.Raycast(this.transform.position, Vector3.down, _distanciaDoChao, _chao);
        }

        // With right = (1,0,0) and a flat-ground _forward of (0,0,1), the cross product is
        // (0,-1,0), straight down; on a slope it points into the surface instead.
        _diagonal = Vector3.Cross(this.transform.right, _forward);
        Debug.DrawLine(this.transform.position, this.transform.position + _diagonal * _diagonalDistance, Color.magenta);
        return Physics.Raycast(this.transform.position, _diagonal, _diagonalDistance, _chao);
    }

    private void Pular()
    {
        // This is the launch speed that reaches _alturaDoPulo under _gravidade: with 10 and 2 it
        // is √40, about 6.32.
        _velocidadeDoPulo = Mathf.Sqrt(2f * _gravidade * _alturaDoPulo);
        _velocidadeDeQueda = _velocidadeDoPulo;
    }

    private void calculateFoward()
    {
        Physics.Raycast(this.transform.position, Vector3.down, out _hitinfo);
        _forward = Vector3.Cross(this.transform.right, _hitinfo.normal);

        Debug.DrawLine(this.transform.position, this.transform.position + _forward * _distanciaDoChao * 2f, Color.blue);
    }

    private void CalculateAngle(bool teste)
    {
        _groundAngle = Vector3.Angle(_hitinfo.normal, this.transform.forward);
    }

    private void CalculateDirection(float moveHorizontal, float moveVertical)
    {
        // Atan2(h, v) gives the input direction in degrees from straight ahead (h=1, v=0 gives
        // 90°), and adding the camera yaw turns it into a world heading.
        _angle = Mathf.Atan2(moveHorizontal, moveVertical);
        _angle = Mathf.Rad2Deg * _angle;
        _angle += cam.eulerAngles.y;
    }

    private void Rotate(float moveHorizontal, float moveVertical)
    {
        if (moveHorizontal != 0 || moveVertical != 0)
        {
            Quaternion target = Quaternion.Euler(0f, _angle, 0f);
            // A factor of _turnSpeed times deltaTime closes part of the gap each frame, about 16%
            // at a turn speed of 10 and 60 fps, so turning eases in.
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, target, _turnSpeed * Time.deltaTime);
        }
    }

    public void Damage()
    {
        // HeartDown receives the life left after the loss, so going from 3 to 2 dims heart index
        // 2.
        life--;
        if(life < 1)
        {
            _audioManager.Stop("Main Theme");
            _audioManager.Play("Game Over");
            _uiManager.GameOverPanelOn();
        }
         _uiManager.HeartDown(life);
    }

    public void LifeUp()
    {
        // Life is capped at 3, and HeartUp receives the index of the restored heart: going from 2
        // to 3 restores index 2.
        if(life < 3)
        {
            life++;
            _uiManager.HeartUp(life - 1);
        }
    }
}
