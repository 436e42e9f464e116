/*
 * Shows a canvas while a collider is inside this trigger and hides it when one leaves, or every
 * frame while the player's life is below 1.
 */
using UnityEngine;

public class AreaTextScript : MonoBehaviour
{
    [SerializeField] private Canvas _canvas;
    private PlayerScript _playerScript;

    void Start()
    {
        _playerScript = GameObject.Find("Player").GetComponent<PlayerScript>();
    }
    void OnTriggerEnter(Collider other)
    {
       
        // No tag check is made here or on exit, so any collider entering shows the text and any
        // collider leaving hides it.
        ShowText();
    }
    void Update()
    {
        if(_playerScript.life < 1)
        {
            HideText();
        }
    }
    void OnTriggerExit(Collider other)
    {
        
        HideText();
    }
    void ShowText()
    {
        _canvas.gameObject.SetActive(true);
    }
    void HideText()
    {
        _canvas.gameObject.SetActive(false);
    }
}
