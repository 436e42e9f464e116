/*
 * Swaps the first portal object for the second and turns on the particle effect; _portals needs at
 * least two entries.
 */
using UnityEngine;

public class PortalScript : MonoBehaviour
{
    [SerializeField]
    private GameObject[] _portals;
    [SerializeField]
    private GameObject _particle;

    public void ActivePortal()
    {
        _portals[0].gameObject.SetActive(false);
        _portals[1].gameObject.SetActive(true);
        _particle.gameObject.SetActive(true);
    }
}
