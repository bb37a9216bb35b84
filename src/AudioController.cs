/*
 * Gives each sound its own AudioSource on this GameObject and plays it on request. Awake builds
 * one source per clip, and each Play method starts only its own source, so different sounds can
 * overlap while one sound is never restarted mid-play. Items reach these methods through their
 * audio field after a successful interaction.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
	
	public AudioClip sheep;
	private AudioSource sheepSrc;
	public AudioClip tiger;
	private AudioSource tigerSrc;
	public AudioClip drawer;
	private AudioSource drawerSrc;
	public AudioClip gasp;
	private AudioSource gaspSrc;
	public AudioClip enigma;
	private AudioSource enigmaSrc;
	public AudioClip trash;
	private AudioSource trashSrc;
	public AudioClip pick;
	private AudioSource pickSrc;
	public AudioClip warmhole;
	private AudioSource warmholeSrc;

	/// <summary>
	/// The sources must exist before any Play call, since a Play method reached before Awake would
	/// find its source unassigned. A clip left empty in the Inspector still gets a source, which
	/// then plays nothing.
	/// </summary>
	void Awake () {
		sheepSrc = gameObject.AddComponent<AudioSource>();
		sheepSrc.clip = sheep;
		tigerSrc = gameObject.AddComponent<AudioSource>();
		tigerSrc.clip = tiger;
		drawerSrc = gameObject.AddComponent<AudioSource>();
		drawerSrc.clip = drawer;
		gaspSrc = gameObject.AddComponent<AudioSource>();
		gaspSrc.clip = gasp;
		enigmaSrc = gameObject.AddComponent<AudioSource>();
		enigmaSrc.clip = enigma;
		trashSrc = gameObject.AddComponent<AudioSource>();
		trashSrc.clip = trash;
		pickSrc = gameObject.AddComponent<AudioSource>();
		pickSrc.clip = pick;
		warmholeSrc = gameObject.AddComponent<AudioSource>();
		warmholeSrc.clip = warmhole;
	}

	public void PlaySheep(){
		// Skipping Play while the source is busy means that two pickups a fraction of a second
		// apart give one pick sound, not a restart.
		if(!sheepSrc.isPlaying)
			sheepSrc.Play();
	}

	public void PlayTiger(){
		if(!tigerSrc.isPlaying)
			tigerSrc.Play();
	}

	public void PlayDrawer(){
		if(!drawerSrc.isPlaying)
			drawerSrc.Play();
	}

	public void PlayGasp(){
		if(!gaspSrc.isPlaying)
			gaspSrc.Play();
	}

	public void PlayEnigma(){
		if(!enigmaSrc.isPlaying)
			enigmaSrc.Play();
	}

	public void PlayTrash(){
		if(!trashSrc.isPlaying)
			trashSrc.Play();
	}

	public void PlayPick(){
		if(!pickSrc.isPlaying)
			pickSrc.Play();
	}

	public void PlayWarmhole(){
		if(!warmholeSrc.isPlaying)
			warmholeSrc.Play();
	}
}
