/*
 * Plays the game's sounds through four AudioSources that Awake adds to this object: one for
 * one-shot effects, two for engine sound and one for music. The engine loop is started with
 * initializeEngineSound or playEngineSound and is switched by playEngineSound. stopEngineSounds
 * marks the engine as stopped, so the next playEngineSound call restarts it. Other scripts reach
 * it through the static instance.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	public AudioClip buttonClick;
	public AudioClip coinPickup;
	public AudioClip fuelPickup;
	public AudioClip flyby;
	public AudioClip fuelLowAlert;
	public AudioClip carDash;
	
	public AudioClip[] engineLoops;

	private AudioClip currentEngineLoop;
	private float engineLoopVolume = 0.6f;
	private int currentEngineSourceIndex;

	private AudioSource oneShotSource;
	private AudioSource bgmSource;

	private AudioSource[] engineSource;

	public bool stoppedEngineSounds;

	void Awake() {
		instance = this;
		stoppedEngineSounds = true;
		// Index 0 loops the engine clip; index 1 does not loop and is stopped whenever a new clip
		// starts on index 0.
		engineSource = new AudioSource[2];
		oneShotSource = gameObject.AddComponent<AudioSource>();
		engineSource[0] = gameObject.AddComponent<AudioSource>();
		engineSource[1] = gameObject.AddComponent<AudioSource>();
		bgmSource = gameObject.AddComponent<AudioSource>();

		engineSource[0].loop = true;
		engineSource[1].loop = false;
		oneShotSource.loop = false;
		bgmSource.loop = false;
		// engineLoops must hold at least one clip, or Awake fails here.
		currentEngineLoop = engineLoops[0];


	}

	public void initializeEngineSound() {
		engineSource[0].volume = engineLoopVolume;
		engineSource[0].clip = currentEngineLoop;
		engineSource[0].Play();
	}

	void play (AudioSource source, AudioClip clip, float volume=1) {
		//always play oneshotsource
		if(source == oneShotSource) {
			//if source sound is higher than the current volume, ignore it
			if(source.volume > volume && source.isPlaying && source.clip == clip) {
				return;		
			}

			source.volume = volume;
			source.clip = clip;
			source.Play();
		} else if(source == engineSource[0]) {
			//if this is engine source, stop the looped sound
			currentEngineLoop = clip;
			engineSource[1].Stop();
			source.volume = volume;
			source.clip = clip;
			source.Play();
		} else {
			source.volume = volume;
			source.clip = clip;
			source.Play();
		}

	}

	public void playEngineSound(int index) {

		//play only if the car sound has not already started (for smoother transitions)
		if(currentEngineLoop == engineLoops[index] && !stoppedEngineSounds) {
			return;
		}

		play(engineSource[0], engineLoops[index], engineLoopVolume);
		stoppedEngineSounds = false;
	}

	public void playCoinPickup() {
		play(oneShotSource, coinPickup);
	}

	public void playFuelPickup() {
		play(oneShotSource, fuelPickup);
	}

	public void playFlyby() {
		play(oneShotSource, flyby);
	}
	public void playLowFuelAlert() {
		play(oneShotSource, fuelLowAlert);
	}
	
	public void playCarDash(float volume = 1) {
		play(oneShotSource, carDash, volume);
	}
	
	public void playButtonClick(){
		play(oneShotSource,buttonClick);
	}

	private void smoothCarLoop() {
		if(engineSource[currentEngineSourceIndex].time > currentEngineLoop.length * 0.8f) {
			currentEngineSourceIndex  = (currentEngineSourceIndex + 1)%2;
			play(engineSource[currentEngineSourceIndex], currentEngineLoop, engineLoopVolume);
		} 
	}

	public void stopEngineSounds() {
		engineSource[0].Stop();
		engineSource[1].Stop();
		stoppedEngineSounds = true;
	}

	public void stopAllSounds() {
		stopEngineSounds();
		oneShotSource.Stop();
		bgmSource.Stop();
	}
	
}
