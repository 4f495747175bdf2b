using UnityEngine;

/// <summary>
/// Restarts Looper whenever nothing is playing, so any other clip on this source gets replaced by
/// the loop once it ends.
/// </summary>
public class FightMusic : MonoBehaviour {

    public AudioClip Looper;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () 
    {
        if(audio.isPlaying == false)
        {
            audio.clip = Looper;
            audio.Play();
            audio.loop = true;

        }
	}
}
