// Stand-in for 2D Toolkit: a sprite that shows one name of its collection, and a button that sends
// its message to its target when the host taps it.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData {
	public List<string> spriteNames = new List<string>();

	public int GetSpriteIdByName(string name) { return spriteNames.IndexOf(name); }
}

public class tk2dSprite : MonoBehaviour {
	public Color color = new Color(1, 1, 1, 1);
	public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData();
	public int spriteId;

	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
}

public class tk2dButton : MonoBehaviour {
	public GameObject targetObject;
	public string messageName;

	/// <summary>The host's tap: it reaches the target only while the button is enabled.</summary>
	public void Tap() {
		if (enabled) targetObject.SendMessage(messageName);
	}
}
