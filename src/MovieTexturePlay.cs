/*
 * Plays the movie and this object's audio for two seconds, pauses both until the 0 key is pressed,
 * then resumes them.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MovieTexturePlay : MonoBehaviour
{
    public AudioClip audioclip;

    public MovieTexture movieTexture;

    // Use this for initialization
    public IEnumerator Start()
    {
        movieTexture.Play();
        audio.Play();
        yield return new WaitForSeconds(2);
        movieTexture.Pause();
        audio.Pause();
        while (!Input.GetKeyDown("0"))
        {
            // Yielding null waits one frame, so the key is polled every frame.
            yield return null;
        }
        movieTexture.Play();
        audio.Play();
    }

    // Update is called once per frame
    public void Update()
    {
    }
}
