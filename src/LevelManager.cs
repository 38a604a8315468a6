/*
 * Ends a stage once its outcome is decided, by polling every frame rather than reacting to events.
 * Update matches the loaded scene name against ten stage names, each with its own points target,
 * and reads the shared GameVariables.bullets and GameVariables.points counters. Running out of
 * bullets short of the target shows the game-over panel, and reaching the target shows the
 * level-complete panel and hides game-over. Both outcomes force the zoom flag and click, disable
 * the touch panel's TouchInput and the fire, pause and zoom buttons, and request one interstitial
 * per instance through adPending. Scene names outside the list leave everything untouched.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All six inspector references must be assigned, and the touch panel must carry a TouchInput
/// component, because Update dereferences them whenever an outcome condition holds.
/// </summary>
public class LevelManager : MonoBehaviour {
	
	public Image gameOver;
	public Image LevelComplete;
	public GameObject touchpanel;
	public Button fire;
	public Button pausebtn;
	public Button zoom;
	/// <summary>
	/// Stays true until the first interstitial request and is cleared by both outcome branches. A
	/// stage therefore requests at most one ad per LevelManager instance, even though the outcome
	/// code runs again on each later frame.
	/// </summary>
	private bool adPending = true;

	/// <summary>
	/// Only the ad request is latched. While a condition stays true, the panel activation, the zoom
	/// click and the button disabling all run again on every frame. Within one frame the two
	/// branches are exclusive, because the failure test needs points to differ from the target.
	/// </summary>
	void Update () 
	{

// level 1 logic
		if( Application.loadedLevelName == "BhLevel1" ){



			// Target 4 for this stage. Example: bullets 0 with points 3 shows game over. Bullets 0
			// with points 4 skips this block, and the next one shows completion instead.
			if( GameVariables.bullets == 0 && GameVariables.points != 4 ){
				// isZoom is set before the click is invoked, so any zoom listener that reads it
				// during the call already sees true.
				GameVariables.isZoom = true;
				// Invoke calls the onClick listeners directly, so it still runs on later frames
				// after the button component has been disabled below.
				zoom.onClick.Invoke();
				zoom.enabled = false;
				// Only the TouchInput component is disabled; the touch panel GameObject itself
				// stays active.
				touchpanel.GetComponent<TouchInput>().enabled = false;
				pausebtn.enabled = false;
				fire.enabled = false;
				gameOver.gameObject.SetActive(true);
				MoPubAds.hideBanner(false);
				if(adPending){
					// Both outcomes request the same interstitial with the game-over location,
					// whether the stage was lost or cleared.
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
			// Reaching the target wins even with bullets left. LevelComplete is shown and gameOver
			// is deactivated, so this overrides a game-over panel left active by an earlier frame.
			// The failure branch does not hide LevelComplete in return.
			if( GameVariables.points == 4 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				LevelComplete.gameObject.SetActive(true);
				gameOver.gameObject.SetActive(false);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
		}



// level 2 logic
		else if( Application.loadedLevelName == "BhLevel2" ){
			
			
			
			// Stage two needs 5 points. Failure is bullets at 0 with any other point total.
			if( GameVariables.bullets == 0 && GameVariables.points != 5 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive(true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
			// Same completion steps as stage one, with target 5. The statement order differs
			// between stages, but all steps run within the same Update call.
			if( GameVariables.points == 5 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive(true);
				gameOver.gameObject.SetActive(false);
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
		}
						
						
// level 3 logic
		else if( Application.loadedLevelName == "BhLevel3" ){
			
			
			
			// Stage three repeats stage two's target of 5 for both the failure and completion
			// checks.
			if( GameVariables.bullets == 0 && GameVariables.points != 5 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive(true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
			if( GameVariables.points == 5 ){
				GameVariables.isZoom = true;				
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive(true);
				gameOver.gameObject.SetActive(false);
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
		}

			
// level 4 logic
		else if( Application.loadedLevelName == "BhLevel4" ){
			
			
			
			// Stage four: target 8. Example: points 8 with bullets 2 goes straight to completion,
			// and points 6 with bullets 0 goes to game over.
			if( GameVariables.bullets == 0 && GameVariables.points != 8 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive(true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
			if( GameVariables.points == 8 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive(true);
				gameOver.gameObject.SetActive(false);
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
		}



// level 5 logic
		else if( Application.loadedLevelName == "BhLevel5" ){
			
			
			
			// Stage five: target 10.
			if( GameVariables.bullets == 0 && GameVariables.points != 10 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive(true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				MoPubAds.hideBanner(false);
				pausebtn.enabled = false;
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
			if( GameVariables.points == 10 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.hideBanner(false);
				LevelComplete.gameObject.SetActive(true);
				gameOver.gameObject.SetActive(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
		}

		
// level 6 logic
		else if( Application.loadedLevelName == "BhLevel6" ){
			
			
			
			// Stage six also needs 10 points.
			if( GameVariables.bullets == 0 && GameVariables.points != 10 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive(true);
				MoPubAds.hideBanner(false);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
			if( GameVariables.points == 10 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive(true);
				MoPubAds.hideBanner(false);
				gameOver.gameObject.SetActive(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
		}


// level 7 logic
		else if( Application.loadedLevelName == "BhLevel7" ){
			
			
			
			// Stage seven returns to a target of 8.
			if( GameVariables.bullets == 0 && GameVariables.points != 8 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive(true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
			if( GameVariables.points == 8 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive(true);
				gameOver.gameObject.SetActive(false);
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
		}

// level 8 logic
		else if( Application.loadedLevelName == "BhLevel8" ){
			
			
			
			// Stage eight: target 7.
			if( GameVariables.bullets == 0 && GameVariables.points != 7 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive(true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
			if( GameVariables.points == 7 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive(true);
				gameOver.gameObject.SetActive(false);
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
		}


// level 9 logic
		else if( Application.loadedLevelName == "BhLevel9" ){
			
			
			
			// Stage nine: target 4, the same as stage one.
			if( GameVariables.bullets == 0 && GameVariables.points != 4 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive(true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
			if( GameVariables.points == 4 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive(true);
				gameOver.gameObject.SetActive(false);
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
		}
		

// level 10 logic
		else if( Application.loadedLevelName == "BhLevel10" ){
			
			
			
			// Stage ten: target 10. This is the last name checked, so any other scene name falls
			// through every branch and Update does nothing.
			if( GameVariables.bullets == 0 && GameVariables.points != 10 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				gameOver.gameObject.SetActive(true);
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				MoPubAds.hideBanner(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
			// Like every completion branch, this keeps running each frame while points equal 10,
			// so the panels and buttons stay forced into this state.
			if( GameVariables.points == 10 ){
				GameVariables.isZoom = true;
				zoom.onClick.Invoke();
				zoom.enabled = false;
				touchpanel.GetComponent<TouchInput>().enabled = false;
				fire.enabled = false;
				pausebtn.enabled = false;
				LevelComplete.gameObject.SetActive(true);
				MoPubAds.hideBanner(false);
				gameOver.gameObject.SetActive(false);
				if(adPending){
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
					adPending = false;}
			}
		}
	}
}
