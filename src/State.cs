using UnityEngine;

/// <summary>
/// Sits on the main camera and holds which screen is showing: "Menu", "Game", "Settings",
/// "Birds" or "GameOver".
/// </summary>
public class State : MonoBehaviour
{
    public string state = "Menu";
    public GameObject settings;
    public GameObject birds;

    void Update()
    {
        settings.SetActive(state == "Settings");
        birds.SetActive(state == "Birds");
        // The menu shows the selected bird; a bird that was just destroyed is replaced here.
        if (state == "Menu" && GameObject.FindGameObjectWithTag("Player") == null)
        {
            Instantiate(Resources.Load("Prefabs/Bird" + (DB.Instance.BirdCount + 1)));
        }
        //Back key: ask before quitting, once until GameQuit.OnNo allows it again
        if (Input.GetKeyDown(KeyCode.Escape) && DB.Instance.isEscape)
        {
            DB.Instance.isEscape = false;
            GameObject quitPrefab = Instantiate(Resources.Load("Prefabs/Quit")) as GameObject;
            quitPrefab.transform.SetParent(GameObject.Find("CanvasTop").transform, false);
        }
    }
}
