using UnityEngine;

/// <summary>
/// Keeps its object alive for one clip length and then destroys it.
/// </summary>
public class GameObjectSounPLAy : MonoBehaviour {
    private float totalTimeBeforeDestory;
    // Use this for initialization
    void Start()
    {
        // The lifetime is set only when sound is on (soundstate 0 or no saved key); otherwise it
        // stays 0 and the object is destroyed on its first Update.
        if (PlayerPrefs.GetInt("soundstate") == 0)
        {
            SoundManager.instance.GameSound.mute = false;
            AudioSource source = GetComponent<AudioSource>();
            totalTimeBeforeDestory = source.clip.length;
        }
        if(PlayerPrefs.HasKey("soundstate"))
        {
            int soundState = PlayerPrefs.GetInt("soundstate");
            if (soundState == 1)
                SoundManager.instance.GameSound.mute = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        totalTimeBeforeDestory -= Time.deltaTime;
        if (totalTimeBeforeDestory <= 0.0f)
        {
            Destroy(this.gameObject);
        }
    }
}
