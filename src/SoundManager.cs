using UnityEngine;

/// <summary>
/// Plays the game's sounds. The sources and clip arrays are set in the scene; effects share one
/// source, the run sound loops on its own and the music plays on BackgroundSoundSource.
/// </summary>
public class SoundManager : SingeltonBase<SoundManager>
{
	public AudioSource BackgroundSoundSource;
	public AudioSource runSoundSource;
	public AudioSource effectsSource;

	public AudioClip[] catSounds;
	public AudioClip[] collectibleSounds;
	public AudioClip[] breakableSounds;
	// Indexed by Constants.Animals and by GameManager.SoundState.
	public AudioClip[] animalSounds;
	public AudioClip[] stateSounds;

	public void playCatSound(int index)
	{
		playEffect(catSounds[index]);
	}

	public void playCollectibleSound(int index)
	{
		playEffect(collectibleSounds[index]);
	}

	public void playBreakableSound(int index)
	{
		playEffect(breakableSounds[index]);
	}

	public void playAnimalSound(Constants.Animals animal)
	{
		playEffect(animalSounds[(int)animal]);
	}

	public void playStateSound(GameManager.SoundState state)
	{
		playEffect(stateSounds[(int)state]);
	}

	public void playRunSound()
	{
		if (!runSoundSource.isPlaying)
			runSoundSource.Play();
	}

	public void stopRunSound()
	{
		runSoundSource.Stop();
	}

	public void MuteMusic()
	{
		BackgroundSoundSource.mute = true;
	}

	public void UnMuteMusic()
	{
		BackgroundSoundSource.mute = false;
	}

	private void playEffect(AudioClip clip)
	{
		effectsSource.clip = clip;
		effectsSource.Play();
	}
}
