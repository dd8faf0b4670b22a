using UnityEngine;

/// <summary>
/// Marks a menu button that MainMenu.start_Animation has given its effect.
/// </summary>
public class ButtonEffect : MonoBehaviour {
}
