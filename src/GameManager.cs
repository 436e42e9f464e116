/*
 * Finds the player and the UI at start and shows the game-over panel on every frame once life is
 * zero or below. LevelsManagers refreshes Level1's UI counter only when Level1 is the active
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    private PlayerScript _player;
    private UIManager _uiManager;
    public int fruitsGet;
    private Level1Manager _level1Manager;

    // Start is called before the first frame update
    void Start()
    {
        _player = GameObject.Find("Player").GetComponent<PlayerScript>();
        _uiManager = GameObject.Find("Canvas").GetComponent<UIManager>();

        if(SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Level1"))
        {
            // _level1Manager is assigned only in Level1, and LevelsManagers repeats the same scene
            // check before it uses the field.
            _level1Manager = GameObject.Find("LevelManager").GetComponent<Level1Manager>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(_player.life <= 0)
        {
            _uiManager.GameOverPanelOn();
        }
    }

    public void LevelsManagers(int _idFruit)
    {
        if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Level1"))
        {
            _level1Manager.UpdateLevel1UI();
        }
    }
}
