using UnityEngine;

[RequireComponent(typeof(ParticleSystemRenderer))]
public class WFX_ParticleMeshBillboard : MonoBehaviour { 
	private Mesh mesh;
	private Vector3[] vertices;
	private Vector3[] rvertices;
	
	// Pro natoceni
	void Awake () {
		// vytvoreni nove site pro particly a ziskani vertixu
		mesh = (Mesh)Instantiate(GetComponent<ParticleSystemRenderer>().mesh);
		// The copy is assigned back, so per-frame vertex writes change this copy and not the
		// shared mesh.
		GetComponent<ParticleSystemRenderer>().mesh = mesh;
		// Original vertices are cached once; each frame rotates from them, so rotations never pile
		// up.
		vertices = new Vector3[mesh.vertices.Length];
		for(int i = 0; i < vertices.Length; i++) {
		    vertices[i] = mesh.vertices[i];
		}
		rvertices = new Vector3[vertices.Length];   
	}
	
	// natoceni ve smeru
	void OnWillRenderObject () {
		// pokud nema sit nebo aktialni kameru neprovadi se nase rotace
		if(mesh == null || Camera.current == null) {
			return;
		}
		// ziskani rotace kam se ma smerovat
	    Quaternion rot = Quaternion.LookRotation(Camera.current.transform.forward,Camera.current.transform.up);
	    // The inverse of this object's own rotation cancels it, so the mesh keeps facing the
	    // camera.
	    Quaternion irot = Quaternion.Inverse(transform.rotation);
	    for(int i = 0; i < rvertices.Length; i++) {
	    	rvertices[i] = rot * vertices[i]; //aplykace rotace na kamery
	    	rvertices[i] = irot * rvertices[i]; // pak aplikace inverzni rotace
	 	}
	    mesh.vertices = rvertices;
	}
}
