/*
 * Starts myTurret firing when the player enters and sets its Stop flag when the player leaves.
 * Once pairs each exit with one entry.
 */
using UnityEngine;

public class TurretArea : MonoBehaviour {
public Turret myTurret;
public bool Once;
void OnTriggerEnter(Collider x)
{
if(x.gameObject.tag=="Player"&&Once==false)
{
Once=true;
myTurret.Stop=false;
myTurret.Fire=true;
}
}
void OnTriggerExit(Collider x)
{
if(x.gameObject.tag=="Player"&&Once==true)
{
Once=false;
myTurret.Stop=true;
}
}

}
