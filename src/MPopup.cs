using UnityEngine;

/// <summary>
/// Base of a popup. It does nothing on Back: the scene that shows it decides.
/// </summary>
public class MPopup : MScene {
	public GameObject back;
}
