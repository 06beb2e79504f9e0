using UnityEngine;
/// <summary>
/// Only holds two materials; nothing here uses them yet.
/// </summary>
public class Hide_Object : MonoBehaviour {
	public Material Origin_Mat;
	public Material Hid_Mat;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
