/*
 * Shared key state: pickup flags read by the projector, and keyCount, the number of keys placed in
 * drop zones.
 */
using UnityEngine;


public class KeyManagers : MonoBehaviour
{
    public bool cubeImage;
    public bool sphereImage;
    public bool pyramidImage;
    public int keyCount;

    public void HideInventoryImages()
    {
        cubeImage = false;
        sphereImage = false;
        pyramidImage = false;
    }
}
