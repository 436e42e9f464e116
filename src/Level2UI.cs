/*
 * Level 2 fruit HUD: ColorOn lights one fruit icon and UpdateTextCount shows GameManager's
 * fruitsGet out of 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level2UI : MonoBehaviour
{
    [SerializeField] private RawImage[] _fruitsImages;
    [SerializeField] private Text _text;
    private GameManager _gameManager;

    void Start()
    {
        _gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    public void ColorOn(int idfruit)
    {
        // Fruit ids start at 1, so id 1 lights index 0; opaque white shows the image in its own
        // colours.
        _fruitsImages[idfruit-1].color = new Color(1f,1f,1f,1f);
    }

    public void UpdateTextCount()
    {
        _text.text = _gameManager.fruitsGet + "/2";
    }
}
