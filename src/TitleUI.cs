/*
 * Runs the title screen. It seeds stored defaults so later scenes can read them, shows the sound
 * button that matches the current setting, and wires the buttons to sound toggles and scene loads.
 * The best score text is rebuilt every frame from stored prefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TitleUI : MonoBehaviour
{
    public Button playButton;
    public Button soundOn;
    public Button soundOff;
    public Text pointsText;
    public GameObject endPanel;
    void Start()
    {
        if (PlayerPrefs.GetInt("char") <= 0)
        {
            // Keeps "char" at 1 or more, since the game scene subtracts 1 from it to index an
            // array.
            PlayerPrefs.SetInt("char", 1);
        }
        if (PlayerPrefs.GetInt("BestScore2") < 10)
        {
            // Raises any stored value under 10 to 10, so a stored 3 becomes 10.
            PlayerPrefs.SetInt("BestScore2", 10);
        }
        // Exactly one of the two sound buttons is visible, depending on the current setting.
        soundOn.gameObject.SetActive(GameManager.GetInstance().soundOn);
        soundOff.gameObject.SetActive(!GameManager.GetInstance().soundOn);

        soundOn.onClick.AddListener(SoundManager.GetInstance().DisableSound);
        soundOff.onClick.AddListener(SoundManager.GetInstance().EnableSound);

        playButton.onClick.AddListener(PlayGame);
    }

    void PlayGame()
    {
        SoundManager.GetInstance().MakeClickSound();
        // Growing is allowed before the game scene loads.
        GameManager.GetInstance().isGrowable = true;
        SceneManager.LoadScene("Game");
    }

    void Update(){
        pointsText.text = "Points :  "+PlayerPrefs.GetInt("BestScore2");
    }

    public void Yes(){
        // Yes and No answer the exit prompt on endPanel: Yes quits the application, No just hides
        // the panel.
        Application.Quit();
    }

    public void No(){
        endPanel.SetActive(false);
    }

    public void playerSelection(){
        SoundManager.GetInstance().MakeClickSound();
        GameManager.GetInstance().isGrowable = true;
        SceneManager.LoadScene("CharacterSelection");
    }
}
