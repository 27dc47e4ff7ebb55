/*
 * Plays background music and sound effects through one music source and four effect sources, each
 * effect source with its own clip array. Awake loads the saved music and sound settings, whose
 * flags are the inverse of the mute flags, and starts the music if PlayMusicDefault is set. Every
 * Play call returns when the index is beyond its array and does nothing while sound is muted; the
 * Enable and Disable methods switch both the flags and the sources.
 */
using UnityEngine;

public class RPlayer : MonoBehaviour
{
					
	public AudioClip[] soundclips  = new AudioClip[0];
	public AudioClip[] source3clips  = new AudioClip[0];
	public AudioClip[] source4clips  = new AudioClip[0];
	public AudioClip[] source5clips  = new AudioClip[0];
	
	public  AudioSource MUSICSOURCE;
	public AudioSource SOUNDSOURCE;
	public AudioSource SOURCE3;
	public AudioSource SOURCE4;
	public AudioSource SOURCE5;
	public AudioClip    bg_music_clip;
	
	
	public bool ismutemusic;
	public bool ismutesound;
	public bool PlayMusicDefault= true;
	public bool PlayMusicLoop= true;
	
	
	
	public static RPlayer obj;
	void Awake()
	{
	 obj=this;	
       SETTINGUTILS.GetSaved_MusicStatus();
	   ismutemusic=!SETTINGUTILS.music;
       SETTINGUTILS.GetSaved_SoundStatus();
	   ismutesound=!SETTINGUTILS.sound;
		
		if(PlayMusicDefault)
			PlayBgM(PlayMusicLoop);
	}
	public  void EnableSounds()
	{ 
		ismutesound=false;
		SOUNDSOURCE.enabled=true;
	    SOURCE3.enabled=true;
		SOURCE4.enabled=true;
	// SOURCE5 is optional here: it is only switched when assigned.
	if(SOURCE5)
		SOURCE5.enabled=true;
	}
	public  void DisableSounds()
	{
		ismutesound=true;
		SOUNDSOURCE.enabled=false;
	    SOURCE3.enabled=false;
		SOURCE4.enabled=false;
		if(SOURCE5)
		SOURCE5.enabled=false;
	}
	
	
	
	public void EnableMusic()
	{
		MUSICSOURCE.enabled=true;
		ismutemusic=false;
        // The flag is cleared first because PlayBgM does nothing while music is muted; the music
        // always loops here, whatever PlayMusicLoop says.
        PlayBgM(true);
		print ("hi hihihhih");
	}
	
	public void DisableMusic()
	{
		ismutemusic=true;
		MUSICSOURCE.enabled=false;
	}
	
	
	
	
	/// <summary>
	/// Each call restarts the clip from its beginning.
	/// </summary>
	public void PlayBgM(bool loop)
	{
	print(ismutemusic + "=====ismutemusic");
			
            if (!ismutemusic)
            {
                    MUSICSOURCE.clip = bg_music_clip;
                    MUSICSOURCE.loop = loop;
                    MUSICSOURCE.GetComponent<AudioSource>().Play();
            }
        
		
	}
	
	public void StopBgM()
	{
		if(!ismutemusic)
			MUSICSOURCE.Stop();
	}
	
	
	
	
	
	/// <summary>
	/// delay goes to AudioSource.Play(ulong), which counts the delay in samples at 44.1 kHz. For
	/// example, 1000 is about 23 ms.
	/// </summary>
	public void PlayClip(int clipindex,ulong delay)
	{
		if(((clipindex>=soundclips.Length)||(soundclips.Length==0)))
		{
			Debug.Log("NOT ENOUGH CLIPS IN ARRAY..");
			return;	
		}
			
		// A muted call is dropped, not queued, so it will not play after EnableSounds.
		if(!ismutesound)
		{
			
		  SOUNDSOURCE.clip=soundclips[clipindex];
		  SOUNDSOURCE.Play(delay);
		}
	}
	
	public void PlaySource3Clip(int clipindex,ulong delay)
	{
		
		if(((clipindex>=source3clips.Length)||(source3clips.Length==0)))
		{
			Debug.Log("NOT ENOUGH CLIPS IN ARRAY..");
			return;	
		}
		
		if(!ismutesound)
		{
		  SOURCE3.clip=source3clips[clipindex];
		  SOURCE3.Play(delay);
		}
	}
	
	public void PlaySource4Clip(int clipindex,ulong delay)
	{
		if(((clipindex>=source4clips.Length)||(source4clips.Length==0)))
		{
			Debug.Log("NOT ENOUGH CLIPS IN ARRAY..");
			return;	
		}
		
		
		if(!ismutesound)
		{
			// Unlike the other sources, SOURCE4 ignores a new request while its clip is still
			// playing.
			if(!SOURCE4.isPlaying)
			{
		     SOURCE4.clip=source4clips[clipindex];
		     SOURCE4.Play(delay);
			}
		}
	}
	
	public void PlaySource5Clip(int clipindex,ulong delay)
	{
		if(((clipindex>=source5clips.Length)||(source5clips.Length==0)))
		{
			Debug.Log("NOT ENOUGH CLIPS IN ARRAY..");
			return;	
		}
		
		
		if(!ismutesound)
		{
			Debug.Log("clipindex " + clipindex);
		   SOURCE5.clip=source5clips[clipindex];
		   SOURCE5.Play(delay);	
		}
	}
	
	
}
