/*
 * Sets the terrain's detail density and legacy material from the saved Quality tier once at start.
 * Tiers 3 and 2 use specular with densities 1 and 0.66, and tiers 1 and 0 use diffuse with 0.33
 * and 0. Any other value leaves the terrain unchanged.
 */
using UnityEngine;

public class TerrainQuality : MonoBehaviour {
  Terrain myTerr;
	
	
void Start () 
	{
	myTerr = GetComponent<Terrain>();
	 QualityCheck();
	}
	void QualityCheck()
	{
	if(PlayerPrefs.GetInt("Quality")==3)
	{
	myTerr.detailObjectDensity=1;
	myTerr.materialType=Terrain.MaterialType.BuiltInLegacySpecular;
	}
	else if(PlayerPrefs.GetInt("Quality")==2)
	{
	myTerr.detailObjectDensity=0.66f;
	myTerr.materialType=Terrain.MaterialType.BuiltInLegacySpecular;

	}
	else if(PlayerPrefs.GetInt("Quality")==1)
	{
	myTerr.detailObjectDensity=0.33f;
	myTerr.materialType=Terrain.MaterialType.BuiltInLegacyDiffuse;
	}
	else if(PlayerPrefs.GetInt("Quality")==0)
	{
	myTerr.detailObjectDensity=0f;
	myTerr.materialType=Terrain.MaterialType.BuiltInLegacyDiffuse;
	}
	}
	}
