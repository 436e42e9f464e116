/*
 * Pickup for one of three keys. When the player touches it, its tag decides which inventory slot
 * and item image to show and which KeyManagers flag to set; it then plays a sound and destroys
 * itself so it is collected once.
 */
using UnityEngine;

public class KeyObject : MonoBehaviour
{
    private ItemCanvasManager _itemCanvasManager;
    private DropZone _dropZone;
    private KeyManagers _keymanagers;
    [SerializeField] private GameObject _slotKey;
    private AudioManager _audioManager;

    void Start()
    {
        _itemCanvasManager = GameObject.Find("Item Canvas").GetComponent<ItemCanvasManager>();
        _keymanagers = GameObject.Find("KeysManager").GetComponent<KeyManagers>();
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Tags must match exactly, including the space in "Sphere Key". An object with none of
            // these tags still plays the sound and is destroyed.
            if (gameObject.tag == "CubeKey")
            {
                _slotKey.SetActive(true);
                _itemCanvasManager.ShowCubeItem();
                _keymanagers.cubeImage = true;
            }
            else if (gameObject.tag == "Sphere Key")
            {
                _slotKey.SetActive(true);
                _itemCanvasManager.ShowSphereItem();
                _keymanagers.sphereImage = true;
            }
            else if (gameObject.tag == "PyramidKey")
            {
                _slotKey.SetActive(true);
                _itemCanvasManager.ShowPyramidItem();
                _keymanagers.pyramidImage = true;
            }
            _audioManager.PlayOneShot("Sci-fi Pickup");
            Destroy(this.gameObject);
        }
    }
}
