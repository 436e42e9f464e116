using UnityEngine;

public class ActivateObject : MonoBehaviour
{
    [SerializeField] private GameObject _object;

    /// <summary>
    /// Shows _object while the Player is inside its trigger and hides it on exit.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            _object.SetActive(true);
        }

        
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _object.SetActive(false);
        }
    }
}
