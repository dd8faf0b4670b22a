/*
 * Reads a fixed text file line by line at start, logs its line count, and puts each line in front
 * of the matching puntaje entry.
 */
using UnityEngine;
using System.IO;

public class Test : MonoBehaviour {
	public int randomline;
	public string[] puntaje;
	public string[] lines;
	public string[] lines1;

	// Use this for initialization
	void Start () {
		Debug.Log ("Test");
		lines = File.ReadAllLines(@"C:\100 dares.txt");
		PlayerPrefs.SetInt ("mynum", 5);
		Debug.Log (PlayerPrefs.GetInt ("mynum"));
		Debug.Log (lines.Length);
		for (int i = 0; i < lines.Length; i++) {
			puntaje [i] = lines [i] + puntaje [i];
			Debug.Log (puntaje [i]);
		}
	}
	
	void callRandomLine () {
		string[] lines = File.ReadAllLines(@"C:\100 dares.txt");
		// The integer Random.Range excludes its upper bound, so randomline is 0 to 49.
		randomline = Random.Range(0, 50);
		for (int i = 0; i < lines.Length; i++) {
			Debug.Log("First: {" + randomline + "}" + lines[randomline]);
		}
	}
	void Update () {
	}
}
