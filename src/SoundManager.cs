using UnityEngine;

public class SoundManager : MonoBehaviour {

    public AudioSource backgroundmusic;
    public AudioSource GameSound;

    public static SoundManager instance
    {
        get;
        private set;
    }

    void Awake()
    {
        instance = this;
    }

    public void backgroundmusikplayer()
    {
        play(backgroundmusic, "musicstate");
    }

    public void gamesoundplayer()
    {
        play(GameSound, "soundstate");
    }

    /// <summary>
    /// The saved state is 1 for muted and 0 for playing; with no saved key the source plays.
    /// </summary>
    void play(AudioSource source, string state)
    {
        source.mute = PlayerPrefs.GetInt(state, 0) == 1;
        source.Play();
    }
}
