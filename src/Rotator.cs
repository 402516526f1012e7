/*
 * Drives the pivot that swings the stick. Rotate tweens it to -90 degrees so the stick lies flat,
 * then plays the landing sound and hands control to the player's Go. Fall tweens it to -180 so the
 * stick drops. isRotating stays true while either tween runs. The pause handlers block growing and
 * set the time scale to zero, each showing a different panel.
 */
using UnityEngine;
using DG.Tweening;

public class Rotator : MonoBehaviour
{

    public GameObject[] charcter;
    public bool isRotating;
    PlayerController player;
    public GameObject stand;

    public GameObject pausePanel, homePanel;



    void Start()
    {
        // Uses the same 1-based "char" lookup as the click handler, so both resolve the same
        // character.
        player = charcter[PlayerPrefs.GetInt("char")-1].GetComponent<PlayerController>();
        Reset();
    }

    public void Reset()
    {
        // The left screen edge plus half the stand's unscaled collider width puts the pivot where
        // a stand's right edge would sit if that stand started at the left edge.
        float x = -Camera.main.orthographicSize * Camera.main.aspect + stand.GetComponent<BoxCollider2D>().size.x / 2;
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }

    public void Rotate()
    {
        isRotating = true;
        transform.DORotate(new Vector3(0, 0, -90), 0.3f).OnComplete(OnRotateComplete);
    }

    public void Fall()
    {
        isRotating = true;
        transform.DORotate(new Vector3(0, 0, -180), 0.3f).OnComplete(OnFallComplete);
    }

    void OnRotateComplete()
    {
        SoundManager.GetInstance().MakeLandingSound();
        player.Go();
        isRotating = false;
    }

    void OnFallComplete()
    {
        isRotating = false;
    }

    public void Pause(){
        GameManager.GetInstance().isGrowable = false;   
        GameManager.GetInstance().isPaused = true;
        pausePanel.SetActive(true);
        Time.timeScale = 0;
        
    }

    public void Pause2(){
        GameManager.GetInstance().isGrowable = false;   
        GameManager.GetInstance().isPaused = true;
        homePanel.SetActive(true);
        // Pause2 differs from Pause only in showing homePanel.
        Time.timeScale = 0;
        
        
    }
}
