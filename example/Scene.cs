// The engine's part, for the example and the tests: lays out each scene's objects as its scene
// file would, calls Start and Update, and clicks buttons as the player would.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// One Scene stands for one loaded scene: the picker fills selection and menu, a stage fills menu
/// and manager, and the title fills neither. When a script asks for a scene, next builds a fresh
/// Scene, so objects taken from the old one stay the old ones.
/// </summary>
public class Scene {

	public LevelSelection selection;
	public MainMenu menu;
	public LevelManager manager;
	/// <summary>
	/// Only images listed here are reported by shown, and only holders listed in scripts receive
	/// Start and Update; buttons and the touch panel get no messages.
	/// </summary>
	private readonly List<Image> images = new List<Image>();
	private readonly List<GameObject> scripts = new List<GameObject>();

	// Loads the scene at this build index and starts its scripts.
	public static Scene Load(int index)
	{
		// LoadLevel raises isLoadingLevel; clearing it at once marks this load as done, else next
		// would lay the same scene out again after every frame.
		Application.LoadLevel(index);
		Application.isLoadingLevel = false;
		Scene scene = new Scene();
		// Index 0, the title, gets no objects at all; 1 is the picker and any higher index a
		// stage.
		if(index == 1)
		{
			scene.layPicker();
		}
		else if(index > 1)
		{
			scene.layStage();
		}
		// Start goes out only after every field is set, in the order the scripts were made:
		// LevelSelection before MainMenu, MainMenu before LevelManager.
		scene.send("Start");
		return scene;
	}

	// The scene a script asked for during the frame, or this one if none did.
	public Scene next()
	{
		// LoadLevel overwrites loadedLevel, so if several scenes are asked for in one frame, only
		// the last one is loaded.
		return Application.isLoadingLevel ? Load(Application.loadedLevel) : this;
	}

	public void frame()
	{
		// Update reaches every script whatever Time.timeScale is, so a frozen scene still runs its
		// Update.
		send("Update");
	}

	// A click reaches the button's handlers only while the button is on.
	public static void click(Button button)
	{
		// Handlers called directly, as the example does with lockOkBtn, skip this check.
		if(button.isActiveAndEnabled)
		{
			button.onClick.Invoke();
		}
	}

	public string shown()
	{
		return string.Join(", ", images.Where(image => image.gameObject.activeSelf).Select(image => image.gameObject.name));
	}

	private void layPicker()
	{
		selection = script<LevelSelection>("LevelSelection");
		selection.levels = new Image[10];
		selection.img = new Image[10];
		for(int i = 0; i < 10; i++)
		{
			selection.levels[i] = image("level" + (i + 1), i == 0);
			selection.img[i] = image("img" + (i + 1), i == 0);
		}
		selection.locked = image("locked", false);
		selection.lockDialog = image("lockDialog", false);
		selection.loadImage = image("loadImage", false);
		selection.leftbtn = button("left", selection.left);
		selection.rightbtn = button("right", selection.right);
		selection.selectbtn = button("select", selection.okey);
		menu = script<MainMenu>("MainMenu");
		menu.backbtn = selection.backbtn = button("back", menu.home);
	}

	private void layStage()
	{
		menu = script<MainMenu>("MainMenu");
		manager = script<LevelManager>("LevelManager");
		menu.objectivesScreen = image("objectivesScreen", true);
		menu.pauseDialogue = image("pauseDialogue", false);
		menu.reviewImage = image("reviewImage", false);
		menu.objectiveImg = image("objectiveImg", false);
		menu.loadImage = image("loadImage", false);
		// Both scripts get the very same objects, so whatever one of them hides or turns off, the
		// other sees.
		menu.gameOver = manager.gameOver = image("gameOver", false);
		menu.levelCompletion = manager.LevelComplete = image("levelComplete", false);
		// The touch panel is no script, so it gets no messages; its TouchInput being off is what
		// the tests call locked.
		menu.touchPanel = manager.touchpanel = new GameObject("touchPanel");
		menu.touchPanel.AddComponent<TouchInput>();
		// Fire and zoom get a null handler, which leaves the event empty, so a click calls nothing
		// until a listener is added, as one test does for zoom.
		menu.fire = manager.fire = button("fire", null);
		menu.zoom = manager.zoom = button("zoom", null);
		menu.pausebtn = manager.pausebtn = button("pause", menu.pause);
		menu.reviewBtn = button("review", menu.ObjectiveReview);
	}

	private T script<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject holder = new GameObject(name);
		scripts.Add(holder);
		return holder.AddComponent<T>();
	}

	private Image image(string name, bool shown)
	{
		GameObject holder = new GameObject(name);
		holder.SetActive(shown);
		Image image = holder.AddComponent<Image>();
		images.Add(image);
		return image;
	}

	private Button button(string name, UnityAction handler)
	{
		GameObject holder = new GameObject(name);
		// Every button carries an AudioSource, which the tests read to tell whether a click made a
		// sound.
		holder.AddComponent<AudioSource>();
		Button button = holder.AddComponent<Button>();
		button.onClick.AddListener(handler);
		return button;
	}

	private void send(string message)
	{
		foreach(GameObject holder in scripts)
		{
			holder.SendMessage(message);
		}
	}
}
