/*
 * Shows Level1Manager's signsRead as "n/9"; the manager is found in Start, so UpdateTextCount
 * works only after Start has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level1UI : MonoBehaviour
{
    [SerializeField] private Text _text;
    private Level1Manager _level1Manager;

    void Start()
    {
        _level1Manager = GameObject.Find("LevelManager").GetComponent<Level1Manager>();
    }

    public void UpdateTextCount()
    {
        _text.text = _level1Manager.signsRead + "/9";
    }
}
