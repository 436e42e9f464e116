using UnityEngine;

public class ActivateObject : MonoBehaviour
{
    /// <summary>
    /// Shows the object while the Player is inside its trigger and hides it on exit.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            this.gameObject.SetActive(true);
        }

        
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            this.gameObject.SetActive(false);
        }
    }
}
