using UnityEngine;

public class DeactivateObject : MonoBehaviour
{
    [SerializeField] private GameObject _object;

    /// <summary>
    /// Hides _object when the Player enters its trigger and shows it again on exit.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _object.SetActive(false);
        }        
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            _object.SetActive(true);
        }
    }
}
