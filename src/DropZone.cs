/*
 * Accepts a dragged key only when its keyId matches this slot, then tints the slot green and adds
 * it to the shared key total. Once that total reaches this projector's id, the projector's door is
 * unlocked and the count starts over.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropZone : MonoBehaviour, IDropHandler
{
    public int slotKey;
    private Image img;
    [SerializeField] private int _projectorID;
    public ProjectorScript projectorScript;
    private ItemCanvasManager _itemCanvasManager;
    private OpenDoorManager _openDoorManager;
    private KeyManagers _keyManagers;
    private AudioManager _audioManager;

    void Start()
    {
        img = gameObject.GetComponent<Image>();
        projectorScript = GameObject.Find("projector").GetComponent<ProjectorScript>();
        _itemCanvasManager = GameObject.Find("Item Canvas").GetComponent<ItemCanvasManager>();
        _openDoorManager = GameObject.Find("Door Manager").GetComponent<OpenDoorManager>();
        _keyManagers = GameObject.Find("KeysManager").GetComponent<KeyManagers>();
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    public void OnDrop(PointerEventData eventData)
    {
        Draggable draggable = eventData.pointerDrag.GetComponent<Draggable>();
        if (draggable != null)
        {
            // A key dragged out of this slot and dropped back on it is not counted again.
            if (slotKey == draggable.keyId && draggable.parentToReturnTo != this.transform)
            {
                draggable.parentToReturnTo = this.transform;
                img.color = new Color(0f, 1f, 0f, .4f);
                // Every drop zone finds the same KeysManager object, so keys placed in any slot
                // add to one shared total.
                _keyManagers.keyCount++;
                OpenDoorValidator();
                _audioManager.PlayOneShot("Right");
            }
        }
    }

    private void OpenDoorValidator()
    {
        if (_projectorID == _keyManagers.keyCount)
        {
            _itemCanvasManager.HideSlots();
            _keyManagers.HideInventoryImages();
            _openDoorManager.door[_projectorID - 1] = 1;
            // Runs before keyCount is reset, so it still sees the count equal to _projectorID:
            // with projector 2 and two keys placed, it lights the second wall light.
            projectorScript.ProjectorComunicationWithDoorLight();
            _keyManagers.keyCount = 0;
        }
    }
}
