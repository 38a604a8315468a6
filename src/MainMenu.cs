/*
 * Runs the in-stage menus: pause and resume, the objectives screen and objective review, the
 * rating prompt, restart, home, and advancing after a clear. Pausing sets Time.timeScale to 0 and
 * disables the touch panel's TouchInput plus the fire, zoom and pause buttons; resume, no and
 * close re-enable them. Progress lives in the UnlockedLevels preference. It goes up by one when
 * the finished stage's levelNo equals the stored count, from ok, onCompletionrestart or
 * onCompletionhome.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	
	public Image objectivesScreen;
	public Image pauseDialogue;
	public Image reviewImage;
	public Image loadImage;
	public Image objectiveImg;
	public Image levelCompletion;
	public Image gameOver;
	public Button fire;
	public Button zoom;
	public Button pausebtn;
	public Button backbtn;
	public Button reviewBtn;
	public GameObject touchPanel;


	void Start () {
		// Stage scenes start at build index 2, so the first stage gets levelNo 1 here, one more
		// than the picker index that loaded it.
		GameVariables.levelNo = Application.loadedLevel - 1;
		MoPubAds.hideBanner(false);
		GameVariables.isZoom = false;
		// The null checks let this script run in scenes without a pause button, such as the picker.
		if( pausebtn ){
			pausebtn.enabled = true;}
		// Every third completion via ok() pauses the game and shows the rating prompt in place of
		// the objectives screen. The picker has no prompt, so it waits there for the next stage.
		if(GameVariables.reviewCount == 3 && pausebtn){
			GameVariables.reviewCount = 0;
			Time.timeScale = 0;
			objectivesScreen.gameObject.SetActive(false);
			touchPanel.GetComponent<TouchInput>().enabled = false;
			fire.enabled = false;
			zoom.enabled = false;
			pausebtn.enabled = false;
			reviewImage.gameObject.SetActive(true);
		}
	}

	public void back()
	{
		pausebtn.GetComponent<AudioSource>().Play();
		if( pauseDialogue )	{
			pauseDialogue.gameObject.SetActive(false);
		}
		reset();
		GameVariables.reviewCount = 0;
		// Loads build index 0, and reviewCount is cleared so the rating-prompt count starts over.
		Application.LoadLevel(0);
	}
	
	
	public void restart()
	{
		pausebtn.GetComponent<AudioSource>().Play();
		pauseDialogue.gameObject.SetActive(false);
		fire.enabled = true;
		zoom.enabled = true;
		reviewBtn.enabled = true;
		reset();
		// reset zeroes levelNo, but Start recomputes it from the reloaded scene index.
		Application.LoadLevel(Application.loadedLevel);
	}


	public void resume()
	{
		pausebtn.GetComponent<AudioSource>().Play();
		reviewBtn.enabled = true;
		touchPanel.GetComponent<TouchInput>().enabled = true;
		pausebtn.enabled = true;
		fire.enabled = true;
		zoom.enabled = true;
		Time.timeScale = 1;
		pauseDialogue.gameObject.SetActive(false);
	}

	public void pause()
	{
		pausebtn.GetComponent<AudioSource>().Play();
		reviewBtn.enabled = false;
		Time.timeScale = 0;
		pausebtn.enabled = false;
		touchPanel.GetComponent<TouchInput>().enabled = false;
		fire.enabled = false;
		zoom.enabled = false;
		pauseDialogue.gameObject.SetActive(true);
		// An interstitial is requested on every pause, with no once-only flag like the one in
		// LevelManager.
		MoPubAds.showAd(MoPubAds._interstitialOnPause,MoPubAds._locGamePause);
	}

	public void next()
	{	MoPubAds.hideBanner(true);
		pausebtn.GetComponent<AudioSource>().Play();
		objectivesScreen.gameObject.SetActive(false);
		touchPanel.GetComponent<TouchInput>().enabled =true;
	}

	public void ok()
	{
		loadImage.gameObject.SetActive(true);
		pausebtn.GetComponent<AudioSource>().Play();
		fire.enabled = true;
		zoom.enabled = true;
		GameVariables.reviewCount++;
 
		// Example: the first stage has levelNo 1. With UnlockedLevels at 1 the count becomes 2,
		// which opens picker entry 1. Replaying an older stage leaves the count unchanged.
		if( GameVariables.levelNo == PlayerPrefs.GetInt("UnlockedLevels")){
			PlayerPrefs.SetInt("UnlockedLevels",PlayerPrefs.GetInt("UnlockedLevels") + 1);}

		GameVariables.points = 0;

		// Build index 11 is the tenth and last stage, so it goes back to build index 1 instead of
		// past the end.
		if( Application.loadedLevel == 11){
			Application.LoadLevel(1);
		}
		else{
			Application.LoadLevel(Application.loadedLevel + 1);	
		}
	}



// Logic for resetting all settings
	
	private void reset()
	{ 
		// Time.timeScale persists across scene loads, so it is restored here after pause or the
		// rating prompt has set it to 0.
		GameVariables.isZoom = false;
		GameVariables.points = 0;
		GameVariables.levelNo = 0;
		touchPanel.GetComponent<TouchInput>().enabled = true;
		Time.timeScale = 1;
	}

	public void home()
	{
		if(backbtn)	{
			backbtn.GetComponent<AudioSource>().Play();}
		GameVariables.levelNo = 0;
		GameVariables.reviewCount = 0;
		Application.LoadLevel(0);
	}


	public void no(){
		pausebtn.GetComponent<AudioSource>().Play();
		reviewImage.gameObject.SetActive(false);
		Time.timeScale = 1;
		objectivesScreen.gameObject.SetActive(true);
		touchPanel.GetComponent<TouchInput>().enabled = true;
		fire.enabled = true;
		zoom.enabled = true;
		pausebtn.enabled = true;
	}

	public void review(){
		pausebtn.GetComponent<AudioSource>().Play();
		AGameUtils.rateUsLink();
		// After opening the rating link, no() unpauses and shows the objectives screen exactly as
		// declining would.
		no();
	}

	public void ObjectiveReview(){
		pausebtn.GetComponent<AudioSource>().Play();
		reviewBtn.enabled = false;
		Time.timeScale = 0;
		pausebtn.enabled = false;
		touchPanel.GetComponent<TouchInput>().enabled = false;
		fire.enabled = false;
		zoom.enabled = false;
		// close() undoes each of these steps, including restoring timeScale to 1.
		objectiveImg.gameObject.SetActive(true);
	}

	public void close(){
		reviewBtn.enabled = true;
		pausebtn.GetComponent<AudioSource>().Play();
		objectiveImg.gameObject.SetActive(false);
		Time.timeScale = 1;
		touchPanel.GetComponent<TouchInput>().enabled = true;
		fire.enabled = true;
		zoom.enabled = true;
		pausebtn.enabled = true;

	}


	public void onCompletionrestart()
	{
		gameOver.gameObject.SetActive(false);
		pausebtn.GetComponent<AudioSource>().Play();

		// Saves the same unlock as ok() so the player keeps progress when restarting from the
		// result screen. Only after a clear: the level-complete panel is never shown after a loss.
		if( levelCompletion.gameObject.activeSelf && GameVariables.levelNo == PlayerPrefs.GetInt("UnlockedLevels")){
			PlayerPrefs.SetInt("UnlockedLevels",PlayerPrefs.GetInt("UnlockedLevels") + 1);}

		// Deactivated only after the activeSelf check above, because that check needs the panel's
		// state from the finished stage.
		levelCompletion.gameObject.SetActive(false);
		fire.enabled = true;
		zoom.enabled = true;
		reviewBtn.enabled = true;
		GameVariables.points = 0;
		reset();
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void onCompletionhome()
	{
		if(backbtn)	{
			backbtn.GetComponent<AudioSource>().Play();}

		// Same order as in onCompletionrestart: the panel state is read before it is deactivated
		// below.
		if(levelCompletion.gameObject.activeSelf && GameVariables.levelNo == PlayerPrefs.GetInt("UnlockedLevels")){
			PlayerPrefs.SetInt("UnlockedLevels",PlayerPrefs.GetInt("UnlockedLevels") + 1);}

		levelCompletion.gameObject.SetActive(false);
		gameOver.gameObject.SetActive(false);
		GameVariables.levelNo = 0;
		GameVariables.points = 0;
		GameVariables.reviewCount = 0;
		Application.LoadLevel(0);
	}
}
