using UnityEngine;

/// <summary>
/// The touch panel's component. The scripts lock and free the player's input by turning it off and on.
/// </summary>
public class TouchInput : MonoBehaviour {
}
