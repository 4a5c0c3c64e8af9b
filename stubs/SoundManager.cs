// Stand-in for the game's sound player: there is no audio device here, so an effect is only logged.
using UnityEngine;

public class SoundManager
{
	public void PlaySoundEffect(int effectId)
	{
		Debug.Log("PlaySoundEffect " + effectId);
	}
}
