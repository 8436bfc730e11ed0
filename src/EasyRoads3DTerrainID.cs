/*
 * a component that only stores one public string, terrainid, with no behaviour of its own.
 */
using UnityEngine;

public class EasyRoads3DTerrainID : MonoBehaviour {
	public string terrainid;
}
