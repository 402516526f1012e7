/*
 * Plays the game's sounds through one AudioSource that Source adds to this object the first time
 * it is needed. All sounds but the grow loop go through Play, and every one plays only while
 * GameManager's soundOn is set, which EnableSound and DisableSound change. The grow sound loops
 * until StopGrowSound, which stops the shared source whatever soundOn says.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager>
{
	public AudioClip clickSound, growSound, landingSound, scoreSound, fallSound, deadSound, gameOverSound;

	public void MakeClickSound() { Play (clickSound); }
	public void MakeLandingSound() { Play (landingSound); }
	public void MakeScoreSound() { Play (scoreSound); }
	public void MakeFallSound() { Play (fallSound); }
	public void MakeDeadSound() { Play (deadSound); }
	public void MakeGameOverSound() { Play (gameOverSound); }

	// The grow sound plays on until StopGrowSound.
	public void MakeGrowSound()
	{
		if (GameManager.GetInstance ().soundOn) {
			AudioSource source = Source ();
			source.clip = growSound;
			source.loop = true;
			source.Play ();
		}
	}

	public void StopGrowSound()
	{
		Source ().Stop ();
	}

	public void EnableSound()
	{
		GameManager.GetInstance ().soundOn = true;
	}

	public void DisableSound()
	{
		GameManager.GetInstance ().soundOn = false;
	}

	void Play(AudioClip clip)
	{
		if (GameManager.GetInstance ().soundOn) {
			Source ().PlayOneShot (clip);
		}
	}

	AudioSource Source()
	{
		AudioSource source = GetComponent<AudioSource> ();
		if (source == null) {
			source = gameObject.AddComponent<AudioSource> ();
		}
		return source;
	}
}
