using UnityEngine;

public class Layer2 : MonoBehaviour {
private ParticleRenderer p;
	// Use this for initialization
	void Start () {
		p = GetComponent<ParticleRenderer>();
		// Puts these particles on the built-in Default sorting layer.
		p.sortingLayerName = "Default";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
