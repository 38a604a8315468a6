/*
 * Lets the player step through the stage entries and open one. levelNo indexes the parallel arrays
 * levels and img, and right and left swap which pair is active. Update shows the locked overlay
 * when the entry lies past the saved UnlockedLevels count. okey reads that overlay and either
 * raises the lock dialog with navigation disabled or loads the stage, and lockOkBtn undoes the
 * locked branch.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public Image[] levels;
	public Image[] img;
	public Image loadImage;
	public Image locked;
	public Image lockDialog;
	public Image levelCompletion;
	public Button leftbtn;
	public Button rightbtn;
	public Button backbtn;
	public Button selectbtn;

	void Start () {
		// GetInt returns 0 for a missing key, so on a first run 1 is stored and the first entry
		// starts unlocked.
		if(PlayerPrefs.GetInt("UnlockedLevels") == 0)
		{
			PlayerPrefs.SetInt("UnlockedLevels",1);
		}
		MoPubAds.hideBanner(false);
	}

	void Update () {
		// Entry levelNo is open when levelNo + 1 <= UnlockedLevels. With 2 stored, entries 0 and 1
		// are open and entry 2 shows the lock.
		if( GameVariables.levelNo+1 > PlayerPrefs.GetInt("UnlockedLevels")){
			locked.gameObject.SetActive(true);
			}
		else if(GameVariables.levelNo+1 <= PlayerPrefs.GetInt("UnlockedLevels")) 
		{
			locked.gameObject.SetActive(false);
		}
	}


	public void right()
	{
		// The bound of 9 keeps levelNo within 0..9, so both arrays need ten elements.
		if( GameVariables.levelNo < 9)
		{				
			rightbtn.GetComponent<AudioSource>().Play();
			GameVariables.levelNo = GameVariables.levelNo + 1;
			levels[GameVariables.levelNo - 1].gameObject.SetActive(false);
			img[GameVariables.levelNo - 1].gameObject.SetActive(false);
			levels[GameVariables.levelNo].gameObject.SetActive(true);
			img[GameVariables.levelNo].gameObject.SetActive(true);
		}
	}

	public void left()
	{
		if( GameVariables.levelNo > 0)
		{
			leftbtn.GetComponent<AudioSource>().Play();
			GameVariables.levelNo = GameVariables.levelNo - 1;
			img[GameVariables.levelNo + 1].gameObject.SetActive(false);
			levels[GameVariables.levelNo + 1].gameObject.SetActive(false);
			img[GameVariables.levelNo].gameObject.SetActive(true);
			levels[GameVariables.levelNo].gameObject.SetActive(true);
		}
	}

	public void okey()
	{		
		// Relies on Update having already set the overlay for the current levelNo.
		if(locked.isActiveAndEnabled){
		leftbtn.enabled = false;
		rightbtn.enabled = false;
		backbtn.enabled = false;
		selectbtn.enabled = false;
		lockDialog.gameObject.SetActive(true);
		}
		else {
			loadImage.gameObject.SetActive(true);
			// Stage scenes begin at build index 2, so index 0 loads scene 2. levelNo is cleared
			// after sceneIndex is taken because the stage scene sets it again on start.
			int sceneIndex = GameVariables.levelNo + 2;
			GameVariables.levelNo = 0;
			Application.LoadLevel(sceneIndex);
		}
	}

	public void lockOkBtn()
	{
		lockDialog.gameObject.SetActive(false);
		leftbtn.enabled = true;
		rightbtn.enabled = true;
		backbtn.enabled = true;
		selectbtn.enabled = true;
	}
}
