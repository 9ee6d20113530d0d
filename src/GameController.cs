/*
 * Runs the game's screen flow: the start button hides the menu, shows the HUD and enables the
 * player and enemy generator. RefreshScore copies the player's score into both score labels, and
 * GameEnd switches to the end screen, updates the stored best score and plays the fail clip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController: MonoBehaviour {
    //static instance
    public static GameController inst;
    private void Awake() {
        inst = this;
    }

    public GameObject menu;
    public GameObject hud;
    public GameObject end;
    public PlayerController player;
    public EnemyGenerator eg;
    public Text score;
    public Text finalScore;
    public Text bestScore;
    public AudioSource bgm;
    public AudioClip fail;

    public void OnStartBtn() {
        menu.SetActive(false);
        hud.SetActive(true);
        player.enabled = true;
        eg.enabled = true;
    }
    public void RefreshScore() {
        //4-digit display
        score.text = player.score.ToString("0000");
        finalScore.text = player.score.ToString("0000");
    }

    //reload
    public void OnEndBtn() {
        SceneManager.LoadScene(0);
    }

    //open media blog page
    public void OnWeiboBtn() {
        Application.OpenURL("https://weibo.com/exampleuser");
    }

    public void GameEnd() {
        hud.SetActive(false);
        end.SetActive(true);
        int hiscore = PlayerPrefs.GetInt("Best", 0);
        // A tie with the stored best is not a new record. The appended "BEST RECORD!" is lost if
        // RefreshScore runs again later.
        if (player.score > hiscore) {
            PlayerPrefs.SetInt("Best", player.score);
            hiscore = player.score;
            finalScore.text += "\nBEST RECORD!";
        }
        bestScore.text = "HISCORE:" + hiscore.ToString("0000");
        bgm.loop = false;
        bgm.Stop();
        bgm.PlayOneShot(fail);
    }
}
