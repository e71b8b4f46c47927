/*
 * Plays one full-screen intro movie, chosen by the first true flag in the order listed, then loads
 * the scene at build index 1.
 */
using UnityEngine;

public class SplashVideo : MonoBehaviour
{
    public bool vitalSplash, pelderixSplash, titanSplash, whiplashSplash, bribeVelSplash;


    // Use this for initialization
    void Start()
    {
        // With no flag set, no movie plays and the scene loads straight away; CancelOnInput lets a
        // tap skip the movie.
        if(vitalSplash)
             Handheld.PlayFullScreenMovie("Vital.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        else if(pelderixSplash)
             Handheld.PlayFullScreenMovie("PELDERIX.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        else if(titanSplash)
             Handheld.PlayFullScreenMovie("Titan.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        else if(whiplashSplash)
             Handheld.PlayFullScreenMovie("Whiplash.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        else if(bribeVelSplash)
            Handheld.PlayFullScreenMovie("BRAVAREN.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);

       
        // The load comes right after the movie call in Start, with no wait in this code.
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }
}
