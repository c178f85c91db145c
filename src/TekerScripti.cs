/*
 * Mud effect per wheel. While inMud and the grounded wheel turns faster than 10 rpm, it spawns
 * MyCamur clods one every 0.2 seconds at random points on the iTween path through Cizgi. Clods are
 * parented under the first child and capped at 20. When Starts is set and myMeshf exists, it also
 * moves vertex 10 of that mesh.
 */
using UnityEngine;
using System.Collections;

public class TekerScripti : MonoBehaviour {
public Transform[] Cizgi;
public GameObject MyCamur;
bool Uret;
public WheelCollider myWheel;
public bool inMud;
public float Offset;
public MeshFilter myMeshf;
Mesh myMesh;
 Vector3[] vertexs;
 Vector3[] vertexsS;
Vector3 heading;
    float dot;
	public float Farest;
	public bool Starts;	
void Start()
{
if(myMeshf)
{
 myMesh = myMeshf.mesh;
  vertexs = myMesh.vertices;
  // vertexsS refers to the same array as vertexs, not a copy.
  vertexsS=vertexs;
for(int i =0;i<vertexs.Length;i++)
{
// Farest ends as the largest world-space drop of any vertex below the pivot, or the Inspector
// value if that is larger.
if((transform.position.y-transform.TransformPoint(vertexs[i]).y)>Farest)
Farest=(transform.position.y-transform.TransformPoint(vertexs[i]).y);

}
}
Uret=true;
}
	void Update () {
	if(myMeshf&&Starts)
	{
	
    // Vertex 10 goes to the local position of world point (0, Farest, 0), so the mesh needs at
    // least eleven vertices.
    vertexs[10]=transform.InverseTransformPoint(new Vector3(0,Farest,0));
	print(vertexsS[10]);
	myMesh.vertices=vertexs;
	myMesh.RecalculateBounds();
	}
	
	// Uret lets only one Uretici run at a time.
	if(inMud&&transform.GetChild(0).transform.childCount<20 && Uret&&myWheel.rpm>10f&&myWheel.isGrounded)
	Uretim();
	}
	void Uretim()
	{
	Uret=false;
	StartCoroutine("Uretici");
	}
	
	IEnumerator Uretici()
	{
	GameObject Das=Instantiate(MyCamur,iTween.PointOnPath(Cizgi,Random.Range(0f,1f)),Quaternion.identity);
	Das.transform.parent= transform.GetChild(0).transform;
	// Each clod is jittered along local z by up to Offset either way.
	Das.transform.localPosition= new Vector3(Das.transform.localPosition.x,Das.transform.localPosition.y,Das.transform.localPosition.z+Random.Range(-Offset,Offset));
	yield return new WaitForSeconds(0.2f); 
	Uret=true;
	}
	void OnDrawGizmos()
	{
	// Draws the Cizgi path in the editor.
	iTween.DrawPath(Cizgi);
	
	}
}
