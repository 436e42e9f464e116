/*
 * Level-select buttons, each loading one of Level1 to Level5 by scene name. Time.timeScale is
 * global and survives a scene load, so each method sets it to 1 first and a zero scale cannot
 * carry into the new level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelsChoose : MonoBehaviour
{
    public void GoToLevel1()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level1");
    }
    public void GoToLevel2()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level2");
    }
    public void GoToLevel3()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level3");
    }
    public void GoToLevel4()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("Level4");
    }
    public void GoToLevel5()
    {

        Time.timeScale = 1;
        SceneManager.LoadScene("Level5");
    }
}
