using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Loads the next build-index scene after the player stays 1.5 seconds in the trigger.
/// </summary>
public class NextLevel : MonoBehaviour
{
    [SerializeField] private float _timer;
    [SerializeField] private int _levelIndex;

    void Start()
    {
        _levelIndex = SceneManager.GetActiveScene().buildIndex;
    }

    void Update()
    {
        // The last scene in the build list has no next index, so there it loads nothing.
        if (_timer >= 1.5f && _levelIndex + 1 < SceneManager.sceneCountInBuildSettings)
        {
            SceneManager.LoadScene(_levelIndex + 1);
        }

    }

    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            _timer += Time.deltaTime;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            // Leaving resets the timer, so the 1.5 seconds must be spent in one continuous stay.
            _timer = 0;
        }
    }
}
