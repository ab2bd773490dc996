/*
 * While the mouse button is held over an object tagged UnBlock, a press spawns the particle_line
 * prefab from Resources at the hit point, and later frames move it there. Releasing the button
 * destroys it.
 */
using UnityEngine;

public class Particles : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public Ray ray_trail;
	public RaycastHit hit_pt_trail;
	public GameObject ParticleObj;
	public GameObject ParticleObj1;
	public ParticleSystem p_sys;

	
	void Update () {
		ray_trail = GetComponent <Camera> ().ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButton (0)){
		if(Physics.Raycast(ray_trail,out hit_pt_trail)) {
			if(hit_pt_trail.transform.tag == "UnBlock"){
			if(Input.GetMouseButtonDown(0)) {
				ParticleObj = Instantiate(Resources.Load("particle_line"),hit_pt_trail.point,Quaternion.identity) as GameObject;
				p_sys = ParticleObj.GetComponent<ParticleSystem>();}
			if(ParticleObj != null) { 
					p_sys.GetComponent<Renderer>().enabled = true;
					ParticleObj.transform.position = hit_pt_trail.point;}
			}
		}


		}


		if (Input.GetMouseButtonUp (0)) {
			Destroy (ParticleObj);
		}
	}
}
