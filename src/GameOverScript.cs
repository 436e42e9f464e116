using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverScript : MonoBehaviour
{
    /// <summary>
    /// Has an empty body, so a button wired here does nothing.
    /// </summary>
    public void RestartLevel()
    {
    }
}
