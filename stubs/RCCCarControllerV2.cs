// Stand-in for the vehicle controller plug-in's RCCCarControllerV2 and RCCCameraOrbit: only the fields
// the game's scripts read and write. There is no driving physics; Update reports the speed in km/h of
// the truck's Rigidbody, so the HUD shows what the truck does.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public enum WheelType { FWD, RWD }

	public WheelType _wheelTypeChoise = WheelType.FWD;
	public bool fwd = true;
	public bool rwd;
	public bool automaticGear = true;
	public bool reversing;
	public int currentGear;
	public float speed;
	public float EngineRPM;
	public float maxEngineRPM = 7000f;
	public float maxRec = 220f;
	public bool canControl = true;
	public bool mobileController = true;
	public float DragVal = 0.05f;
	public ParticleEmitter MyWet;
	public Material[] myWheelMat = new Material[0];

	void Update()
	{
		Rigidbody body = GetComponent<Rigidbody>();
		if (body)
			speed = body.velocity.magnitude * 3.6f;
	}
}

/// <summary>The plug-in's orbiting camera; the scripts only switch it off.</summary>
public class RCCCameraOrbit : MonoBehaviour { }
