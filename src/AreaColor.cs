/*
 * Draws an editor gizmo sphere of diameter localScale.y, filled with myColor always and outlined
 * green when selected.
 */
using UnityEngine;

public class AreaColor : MonoBehaviour {
	public Color myColor;
	void  OnDrawGizmos() {
		Gizmos.color=myColor;
		Gizmos.DrawSphere(transform.position, transform.localScale.y/2);
		
	}
	void OnDrawGizmosSelected () {
		Gizmos.color = Color.green;
		Gizmos.DrawWireSphere(transform.position, transform.localScale.y/2);
	}
	// Use this for initialization
	void Start () {
	
	}

}
