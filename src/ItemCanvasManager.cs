/*
 * Inventory HUD for three items: each Show method reveals one item's image, and HideSlots or
 * HideImages clears all three slot frames or all three images at once. Nothing here records which
 * items are held; callers decide when to call each method.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemCanvasManager : MonoBehaviour
{
    /// <summary>
    /// The cube uses a RawImage while the other two use Image; only their GameObjects are toggled,
    /// so either type works.
    /// </summary>
    [SerializeField] private RawImage _cubeImage;
    [SerializeField] private GameObject _slot1;
    [SerializeField] private UnityEngine.UI.Image _sphereImage;
    [SerializeField] private GameObject _slot2;
    [SerializeField] private UnityEngine.UI.Image _pyramidImage;
    [SerializeField] private GameObject _slot3;

    public void ShowCubeItem()
    {
        _cubeImage.gameObject.SetActive(true);
    }
    public void ShowSphereItem()
    {
        _sphereImage.gameObject.SetActive(true);
    }
    public void ShowPyramidItem()
    {
        _pyramidImage.gameObject.SetActive(true);
    }
    public void HideSlots()
    {
        _slot1.SetActive(false);
        _slot2.SetActive(false);
        _slot3.SetActive(false);
    }
    public void HideImages()
    {
        _cubeImage.gameObject.SetActive(false);
        _sphereImage.gameObject.SetActive(false);
        _pyramidImage.gameObject.SetActive(false);
    }
}
