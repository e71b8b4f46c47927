using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Persistent audio singleton; child order is fixed: 0 music, 2 effects and rain, 3 result jingles,
/// 4 combat, 5 footsteps, 6 pickups.
/// </summary>
public class SoundManager_Script : MonoBehaviour
{
    public Slider volumeSilder;
    public Slider musicSilder;
    public AudioClip mmSound;
    public AudioClip gpSound;
    public AudioClip buttonClick;
    public AudioClip levelFail;
    public AudioClip levelComplete;

    public AudioClip Kick;
    public AudioClip Punch;
    public AudioClip FootStep;
    public AudioClip pickUp;
    public AudioClip rainAndThunder;

    void Awake()
    {

        // A duplicate from a reloaded scene destroys itself, keeping the first instance and its
        // music playing.
        if (_instance == null)
            _instance = this;
        else if (_instance != this)
            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);

        
    }//End_Awake
	
	//On volume value change
    public void changeVolume()
    {
        // Only saves the effect volume; each effect reapplies it when played.
        PlayerPrefs.SetFloat("savedVolume", volumeSilder.value);
    }//End

    public void changeMusic_Vol()
    {
        // Music volume applies at once, unlike effect volume.
        transform.GetChild(0).GetComponent<AudioSource>().volume = musicSilder.value;

        PlayerPrefs.SetFloat("savedMusicVolume", musicSilder.value);
    }

    //playmusic function
    public void playMusic_Sound(AudioClip temp)
    {
        //Play the new desired bg music 
        transform.GetChild(0).GetComponent<AudioSource>().clip = temp;
        transform.GetChild(0).GetComponent<AudioSource>().Play();
    }

    //stop gameplay sound
    public void gp_Sound_Stop()
    {
        transform.GetChild(0).GetComponent<AudioSource>().Stop();
    }

    public void gp_Sound_Resume()
    {
        transform.GetChild(0).GetComponent<AudioSource>().Play();
    }

    //sound on button click
    public void buttonClickSound()
    {
        //set button click volume to be same as game volume
        transform.GetChild(2).GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("savedVolume", 1);

        transform.GetChild(2).GetComponent<AudioSource>().clip = buttonClick;
        transform.GetChild(2).GetComponent<AudioSource>().Play();
    }

    //sound for rain and thunder when ever raft in act
    public void rainAndThunderSound()
    {
        //set rain and thunder volume to be same as game volume
        transform.GetChild(2).GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("savedVolume", 1);

        // Shares child 2 with button clicks, so a click replaces the rain clip.
        transform.GetChild(2).GetComponent<AudioSource>().clip = rainAndThunder;
        transform.GetChild(2).GetComponent<AudioSource>().Play();
    }
    public void StopRainAndThunderSound()
    {
        //set rain and thunder volume to be same as game volume
        transform.GetChild(2).GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("savedVolume", 1);

        transform.GetChild(2).GetComponent<AudioSource>().clip = rainAndThunder;
        transform.GetChild(2).GetComponent<AudioSource>().Stop();
    }

    public void levelFail_Or_CompleteSound(AudioClip temp)
    {
        //set level fail or complete volume to be same as game volume
        transform.GetChild(3).GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("savedVolume", 1);

        transform.GetChild(3).GetComponent<AudioSource>().clip = temp;
        transform.GetChild(3).GetComponent<AudioSource>().Play();
    }


    public void kickPunchSound(AudioClip temp)
    {
        StartCoroutine(delay_KickPunch(temp));
    }
    IEnumerator delay_KickPunch(AudioClip temp)
    {
        // Delay lines the sound up with the hit in the animation.
        yield return new WaitForSeconds(0.7f);
        //set kickpunch volume to be same as game volume
        transform.GetChild(4).GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("savedVolume", 1);

        transform.GetChild(4).GetComponent<AudioSource>().clip = temp;
        transform.GetChild(4).GetComponent<AudioSource>().Play();
    }

    public void FootStepsSound(AudioClip temp)
    {
        //set FootStepsSound volume to be same as game volume
        transform.GetChild(5).GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("savedVolume", 1);

        transform.GetChild(5).GetComponent<AudioSource>().clip = temp;
        transform.GetChild(5).GetComponent<AudioSource>().Play();
    }

    public void PickUpSound(AudioClip temp)
    {
        //set PickUpSound volume to be same as game volume
        transform.GetChild(6).GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("savedVolume", 1);

        transform.GetChild(6).GetComponent<AudioSource>().clip = temp;
        transform.GetChild(6).GetComponent<AudioSource>().Play();
    }

    public static SoundManager_Script _instance;       
}
