using UnityEngine;

public class BirdControl : MonoBehaviour
{
    //Called by GUI.taptoStartBtn for each tap during a run: the bird climbs one floor
    public void JumpFunc()
    {
        GUI gui = Camera.main.GetComponent<GUI>();
        gui.score++;
        gui.scoreGame.text = gui.score.ToString();
        // A new best is kept, saved and sent to the leaderboard.
        if (gui.score > DB.Instance.BestScore)
        {
            DB.Instance.BestScore = gui.score;
            DB.Instance.SaveData();
            PlayService.Instance.OnAddScoreToLeaderBorad();
        }
    }
}
