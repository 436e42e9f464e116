/*
 * Runs the final ending. Entering the trigger shows the end canvas and starts fading the black
 * panel, the white text and the image from transparent towards opaque. From then on, a left click
 * loads the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level5Manager : MonoBehaviour
{
    [SerializeField]
    private GameObject _endGameCanvas;

    private bool _endGame;

    private Image _endingPanel;
    private Text _endingText;
    private Image _whiteMouseEndingImage;

    private float _alpha;

    // Start is called before the first frame update
    void Start()
    {
        _endingPanel = GameObject.Find("Ending Panel").GetComponent<Image>();
        _endingText = GameObject.Find("Ending Text").GetComponent<Text>();
        _whiteMouseEndingImage = GameObject.Find("Ending White Mouse Image").GetComponent<Image>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            _endGameCanvas.SetActive(true);
            _endGame = true;
            // _endGame is set before the fade starts, so a click returns to the menu at once,
            // without waiting for the fade to finish.
            StartCoroutine(FadeIn());
        }
    }

    void Update()
    {
        if(_endGame && Input.GetMouseButtonDown(0))
        {
            SceneManager.LoadScene("MainMenu");
        }
    }

    IEnumerator FadeIn()
    {
        // 100 steps of 0.01 alpha, 0.04 s apart, bring alpha from 0 to about 1 over roughly 4
        // seconds of scaled time.
        for (int i = 0; i < 100; i++)
        {
            _alpha += 0.01f;
            _endingPanel.color = new Color(0, 0, 0, _alpha);
            _endingText.color = new Color(1, 1, 1, _alpha);
            _whiteMouseEndingImage.color = new Color(1, 1, 1, _alpha);
            yield return new WaitForSeconds(0.04f);
        }
    }
}
