/*
 * Slides this object right by a fixed 2 units each frame, starting at the item slot's x and its
 * own height, and snaps it back there once it passes 100 units left of the drop area.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowMove : MonoBehaviour
{
    private Vector2 _initialPosition;
    private Vector2 _endPosition;
    [SerializeField] private GameObject _dropArea;
    [SerializeField] private GameObject _itemSlot;


    void Start()
    {
        _initialPosition.y = gameObject.transform.position.y;
        _initialPosition.x = _itemSlot.transform.position.x;
        _endPosition.x = _dropArea.transform.position.x - 100;
    }

    void Update()
    {
        gameObject.transform.Translate(Vector2.right * 2);

        if (gameObject.transform.position.x >= _endPosition.x)
        {
            gameObject.transform.position = _initialPosition;
        }
    }
}
