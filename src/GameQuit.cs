/*
 * Handles a quit prompt: yes plays the click and quits; no animates the panel closed, destroys it
 * after a second and sets isEscape.
 */
using UnityEngine;

public class GameQuit : MonoBehaviour {

    public void OnYes()
    {
        GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
        Application.Quit();
    }
    public void OnNo()
    {
        GameObject.Find("ClickSound").GetComponent<AudioSource>().Play();
        gameObject.GetComponent<Animator>().Play("SettingsPanelClose");
        Destroy(gameObject, 1f);
        DB.Instance.isEscape = true;
    }
    
}
