/*
 * Runs the scene's menu and play flow by switching the UI panels, the car and the manager object
 * between main-menu, play, pause and quit layouts. Mute choices are stored in PlayerPrefs under
 * musicstate and soundstate, where 1 means muted and 0 means playing. Restart reloads the car
 * scene with a restart flag, so Start goes straight into play. Several handlers expect
 * SoundManager.instance and the objects tagged Car and power to exist when called.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using Heyzap;

public class EventManager : MonoBehaviour {

    public GameObject ExitMenu;
    public GameObject MainMenuObjects;
    public GameObject MainMenu;
    public GameObject car;
    public GameObject manager;
    public GameObject musicoffbutton;
    public GameObject soundoffbutton;
    public GameObject quitmenu;
    public GameObject GAmePLay;
    bool isPaused = false;
    bool isQuitMenuShown = false;
    bool isOnMainMenu = true;

    public GameObject pausemenuepannel;
    /// <summary>
    /// Set in Awake, so other scripts can use it from their Start onward; a later EventManager's
    /// Awake replaces it.
    /// </summary>
    public static EventManager instance
    {
        get;
        private set;
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
		// The flag is cleared before play starts, so any later load of the car scene opens on the
		// main menu again.
		if (PlayerPrefs.GetInt ("restart", 0) == 1) 
		{
			PlayerPrefs.SetInt("restart" , 0);
			playbtnclick ();

		}
    }

	/// <summary>
	/// Escape means quit-menu toggling while on the main menu and pause toggling during play;
	/// isOnMainMenu picks which, and isQuitMenuShown or isPaused records which press of the pair
	/// comes next.
	/// </summary>
	void Update()
    {
        if (isOnMainMenu)
        {
            if (Input.GetKeyUp(KeyCode.Escape) && !isQuitMenuShown)
            {
                ShowAds.ShowStartApp();
                QuitBtnClick();
                isQuitMenuShown = true;

            }
            else if (Input.GetKeyUp(KeyCode.Escape) && isQuitMenuShown)
            {
                quitmenu.SetActive(false);
                Menuclick();
                isQuitMenuShown = false;

            }
        }

        if (!isOnMainMenu)
        {
            if (Input.GetKeyUp(KeyCode.Escape) && !isPaused)
            {
                PauseGame();
                isPaused = true;

            }
            else if (Input.GetKeyUp(KeyCode.Escape) && isPaused)
            {
                UnpauseGame();
                isPaused = false;
            }
        }
    }
    public void homebtnclick()
    {
        Application.LoadLevel("car");
    }
    /// <summary>
    /// Freezes time and mutes both sources directly without writing PlayerPrefs, so the saved
    /// choices are kept. Only the quit panel stays visible.
    /// </summary>
    public void QuitBtnClick()
    {
        pausemenuepannel.SetActive(false);
        Time.timeScale = 0;
        quitmenu.SetActive(true);
        MainMenu.SetActive(false);
        MainMenuObjects.SetActive(false);
        car.SetActive(false);
        SoundManager.instance.backgroundmusic.mute = true;
        SoundManager.instance.GameSound.mute = true;
        GAmePLay.SetActive(false);
}

    /// <summary>
    /// Declining to quit reloads the car scene instead of restoring the panels that QuitBtnClick
    /// hid.
    /// </summary>
    public void NoBtnClick()
    {

        Application.LoadLevel("car");
    }
			
		public void quitbtnclick(){
				Application.Quit ();
		}

    /// <summary>
    /// Resets timeScale to 1 after the quit menu's freeze, enables the tagged car's PlayerMovement
    /// and the power object's Power, and clears isOnMainMenu so Escape pauses from then on.
    /// </summary>
    public void playbtnclick()
    {
        Time.timeScale = 1;
        GameObject.FindGameObjectWithTag("Car").GetComponent<PlayerMovement>().enabled = true;
        GAmePLay.SetActive(true);
        MainMenuObjects.SetActive(false);
        MainMenu.SetActive(false);
        car.SetActive(true);
        manager.SetActive(true);
        SoundManager.instance.backgroundmusikplayer();
        SoundManager.instance.gamesoundplayer();
        quitmenu.SetActive(false);
        GameObject.FindGameObjectWithTag("power").GetComponent<Power>().enabled = true;
        isOnMainMenu = false;

    }

    /// <summary>
    /// Unmuting saves musicstate 0 and hides the off icon; muting saves 1 and shows it. UnpauseGame
    /// reads this value back.
    /// </summary>
    public void soundbtntap()
    {

        if (SoundManager.instance.backgroundmusic.mute == true)
        {
            PlayerPrefs.SetInt("musicstate", 0);
            SoundManager.instance.backgroundmusic.mute = false;
            musicoffbutton.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt("musicstate", 1);
            musicoffbutton.SetActive(true);
            SoundManager.instance.backgroundmusic.mute = true;
        }
    }

    /// <summary>
    /// Does the same for GameSound under soundstate, which GameObjectSounPLAy also reads when it
    /// starts.
    /// </summary>
    public void soundbtn1tap()
    {

        if (SoundManager.instance.GameSound.mute == true)
        {
            PlayerPrefs.SetInt("soundstate", 0);
            SoundManager.instance.GameSound.mute = false;
            soundoffbutton.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetInt("soundstate", 1);
            soundoffbutton.SetActive(true);
            SoundManager.instance.GameSound.mute = true;
        }
    }

    public void FireBtnclick()
    {

    }

    public void Menuclick()
    {
        ShowAds.ShowStartApp();
        SoundManager.instance.backgroundmusikplayer();
        SoundManager.instance.gamesoundplayer();
        GAmePLay.SetActive(false);
        MainMenuObjects.SetActive(true);
        MainMenu.SetActive(true);
        car.SetActive(true);
        Application.LoadLevel("car");
        pausemenuepannel.SetActive(false);
        GameObject.FindGameObjectWithTag("Car").GetComponent<PlayerMovement>().enabled = false;


    }

    /// <summary>
    /// Mutes both sources without saving, so UnpauseGame can bring back only the ones the player
    /// had left on.
    /// </summary>
    public void PauseGame()
    {
        ShowAds.ShowUnityadd();
        SoundManager.instance.backgroundmusic.mute = true;
        SoundManager.instance.GameSound.mute = true;
        pausemenuepannel.SetActive(true);
        GAmePLay.SetActive(false);
    }

    public void UnpauseGame()
    {
        pausemenuepannel.SetActive(false);
        // With no saved key the source plays again, as the sound players leave it on.
        int MusicState = PlayerPrefs.GetInt("musicstate");
        if (MusicState == 0)
            SoundManager.instance.backgroundmusic.mute = false;
        int soundState = PlayerPrefs.GetInt("soundstate");
        if (soundState == 0)
            SoundManager.instance.GameSound.mute = false;

        GAmePLay.SetActive(true);
    }

	/// <summary>
	/// Start reads this flag after the reload, so the new scene skips the main menu.
	/// </summary>
	public void Restart()
	{
		PlayerPrefs.SetInt ("restart", 1);
		Application.LoadLevel("car");
	}

		/// <summary>
		/// Shares the game's store page with a title.
		/// </summary>
		public void share()
		{
		SocialNetworks.ShareURL("highway Car racer", "https://play.google.com/store/apps/details?id=com.milevio.highway.car.racer");	
		}


		public void moreapps()
		{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=MileVio");
		}

}
