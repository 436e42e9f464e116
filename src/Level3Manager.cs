/*
 * Runs a three-step answer puzzle through the stage field. The correct answers 1, 8 and 10, given
 * in that order through ButtonID, each advance the stage, drop an invisible wall and raise a
 * bridge segment by segment. The last answer ends the level, and an answer given at the wrong
 * stage is ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level3Manager : MonoBehaviour
{
    public int stage = 1;
    
    [SerializeField]
    private GameObject[] _bridge1;
    [SerializeField]
    private GameObject[] _bridge2;
    private float _timer;
    [SerializeField]
    private GameObject _canvasNextLevel;
    private PlayerScript _playerScript;

    private CameraController _cameraController;

    [SerializeField]
    private GameObject _bridge1InvisibleWall;
    [SerializeField]
    private GameObject _bridge2InvisibleWall;

    private bool _pressed;

    private AudioManager _audioManager;

    private bool _playVictory = false;

    void Start()
    {
        // Overrides any inspector value, so the puzzle always begins at stage 1.
        stage = 1;
        _playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();
        _cameraController = GameObject.Find("Main Camera").GetComponent<CameraController>();
        _audioManager = GameObject.Find("AudioManager").GetComponent<AudioManager>(); 
    }

    public void ButtonID(int id)
    {
        TestAnswer(id);
    }

    void TestAnswer(int answer)
    {
        // Each check needs a different answer, so one call advances at most one stage. For
        // example, answer 1 at stage 1 moves to stage 2, and the later checks for 8 and 10 then
        // fail.
        if (answer == 1 && stage == 1)
        {
            stage = 2;
            _bridge1InvisibleWall.SetActive(false);
            StartCoroutine(BuildBridge());
        }

        if (answer == 8 && stage == 2)
        {
            stage = 3;
            _bridge2InvisibleWall.SetActive(false);
            StartCoroutine(BuildBridge());
        }

        if (answer == 10 && stage == 3)
        {
            _playerScript.canMove = false;
            _cameraController.active = false;
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            // The flag stops repeated presses of answer 10 from replaying the victory sound; the
            // other end-of-level steps still run again.
            if (_playVictory == false)
            {
                _audioManager.PlayOneShot("Victory");
                _playVictory = true;
            }
            _canvasNextLevel.SetActive(true);
            stage = 3;
        }
    }

    IEnumerator BuildBridge()
    {
        int bridgeStage = stage;
        // Five segments appear 0.75 s apart, so a bridge takes 3.75 s, and both bridge arrays need
        // at least five entries.
        for (int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(0.75f);
            // The bridge is chosen by the stage when building began, so advancing mid-build still
            // finishes bridge 1.
            if (bridgeStage == 2)
            {
                _audioManager.PlayOneShot("Metal Bridge");
                _bridge1[i].SetActive(true);                
            }

            else if (bridgeStage == 3)
            {
                _audioManager.PlayOneShot("Metal Bridge");
                _bridge2[i].SetActive(true);
            }
        }
    }
}
