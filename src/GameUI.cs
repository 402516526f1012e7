using UnityEngine;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
    public GameObject gameOverPanel;
    public Text scoreText;

    public void GameOver()
    {
        // GameManager.GameOver has already stored the best score by the time the player has fallen.
        gameOverPanel.SetActive(true);
        scoreText.text = "Score : " + GameManager.GetInstance().score + "\nBest : " + GameManager.GetInstance().bestScore;
    }
}
