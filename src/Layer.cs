using UnityEngine;

public class Layer : MonoBehaviour {
private ParticleRenderer p;
	// Use this for initialization
	void Start () {
		p = GetComponent<ParticleRenderer>();
		// The named sorting layer must exist in the project's tag and layer settings.
		p.sortingLayerName = "New Layer 1";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
