/*
 * Holds shared game-session state through the singleton: score, the pause and game-over flags, and
 * stored best scores. GameOver calls SaveData, which updates BestScore and adds to a running total
 * in BestScore2. Restart and Quit clear score and savedScore. Continue keeps both, so points carry
 * into the reloaded scene. Pause and Resume toggle Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : Singleton<GameManager> 
{
	public int rate_counter=0;

	public bool isPause;
	public bool isGameOver;
	public int score;
	public int bestScore;
	// The part of score already added to BestScore2, so a game over after a continue adds only the new points.
	public int savedScore;

	public int rand;
	public bool isPaused;

	public bool soundOn=true;
	public bool isGrowable=true;
	public bool flag=true;

	public int adCounter=1;

	// Use this for initialization
	void Start () {


	
		// With an int Random.Range, the upper bound is excluded. rand stays 0 below 50, is 0–1
		// from 50, and is 0–2 from 100; the second check overrides the first.
		if (PlayerPrefs.GetInt ("BestScore", 0) >= 50) {
			rand = Random.Range (0, 2);
		}
		if (PlayerPrefs.GetInt ("BestScore", 0) >= 100) {
			rand = Random.Range (0, 3);
		}




	}


	public void Update()
	{
		// This reloads every frame, so SaveData compares against the stored best.
		bestScore = PlayerPrefs.GetInt ("BestScore", 0);

	}

	public void Restart()
	{
		isGameOver = false;
		isGrowable=true;

		score = 0;
		savedScore = 0;
		Singleton <SoundManager>.GetInstance().MakeClickSound();
		Application.LoadLevel ("Game");
	}

	public void Continue()
	{
		
		isGameOver = false;
		isGrowable=true;
		Singleton <SoundManager>.GetInstance().MakeClickSound();
		Application.LoadLevel ("Game");
	}

	public void Pause()
	{
		isPause = true;
		// A timeScale of 0 freezes time-based movement until Resume sets it back to 1.
		Time.timeScale = 0;
		Singleton <SoundManager>.GetInstance().MakeClickSound();


	}

	public void Resume()
	{
		isPause = false;
		Time.timeScale = 1;
		
		Singleton <SoundManager>.GetInstance().MakeClickSound();
	}

	public void Quit()
	{
		isPause = false;
		isGameOver = false;
		score = 0;
		savedScore = 0;
		Time.timeScale = 1;

		Singleton <SoundManager>.GetInstance().MakeClickSound();
		Application.LoadLevel ("Title");
	}





	public void GameOver()
	{
		isGameOver     = true;
	
		SaveData ();
		Singleton <SoundManager>.GetInstance().MakeGameOverSound();

	

	}

	void SaveData()
	{

	
		if (score > bestScore) {
			bestScore = score;
			PlayerPrefs.SetInt ("BestScore", bestScore);
		}
		int bestscoreTemp;
		// For example, a stored total of 10 with score 7 and savedScore 0 gives 17. After a
		// continue, a game over at 12 adds only 5, giving 22.
		bestscoreTemp = PlayerPrefs.GetInt ("BestScore2") + score - savedScore;
		savedScore = score;
		PlayerPrefs.SetInt ("BestScore2", bestscoreTemp);
	}


	public void Score()
	{
		score += 1;
	}
}
