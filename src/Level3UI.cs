/*
 * Level 3 fruit HUD: ColorOn lights one fruit icon and UpdateTextCount shows GameManager's
 * fruitsGet out of 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level3UI : MonoBehaviour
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
        // Ids are 1-based, so id 3 lights index 2; opaque white shows the image in its own
        // colours.
        _fruitsImages[idfruit - 1].color = new Color(1f, 1f, 1f, 1f);
    }

    public void UpdateTextCount()
    {
        _text.text = _gameManager.fruitsGet + "/3";

    }
}
