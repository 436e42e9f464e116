using UnityEngine;

public class DeactivateObject : MonoBehaviour
{
    /// <summary>
    /// Hides the object when the Player enters its trigger and shows it again on exit.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            this.gameObject.SetActive(false);
        }        
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            this.gameObject.SetActive(true);
        }
    }
}
