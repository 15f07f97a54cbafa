/*
 * When the named object enters, passes TerrainID to the grass helper and rebuilds the blend map.
 * CameraTerrain_Set separately parents the terrain camera to terrain 1 or 2 by TerrainID and
 * centres it over that terrain at its current height.
 */
using UnityEngine;

public class Trigger_Terrain_Lightmap : MonoBehaviour
{
	public string NameGO = "PlayerPrefab";
	private TerrainData terraindata;
	public Transform TerrainCamera;
	public Terrain Terrain1;
	public Terrain Terrain2;
	private float Camera_Y;
	private float TerSize;
	public Terrain_GrassSimple TerrainGrassSimple;
	public TerrainBlend_Helper TerrainBlendHelper;
	public int TerrainID;

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name == this.NameGO)
		{
			this.TerrainParamSet();
		}
	}

	public void TerrainParamSet()
	{
		this.TerrainGrassSimple.Terrain_ID = this.TerrainID;
		this.TerrainBlendHelper.create_blendmap_Fast();
	}

	public void CameraTerrain_Set()
	{
		this.Camera_Y = this.TerrainCamera.localPosition.y;
		// IDs other than 0 and 1 leave the camera unchanged.
		if (this.TerrainID == 0)
		{
			this.terraindata = this.Terrain1.terrainData;
			// The x size is used for both axes, so a 1000-unit terrain puts the camera at (500, y,
			// 500).
			this.TerSize = this.terraindata.size.x / 2f;
			this.TerrainCamera.parent = this.Terrain1.gameObject.transform;
			this.TerrainCamera.localPosition = new Vector3(this.TerSize, this.Camera_Y, this.TerSize);
		}
		if (this.TerrainID == 1)
		{
			this.terraindata = this.Terrain2.terrainData;
			this.TerSize = this.terraindata.size.x / 2f;
			this.TerrainCamera.parent = this.Terrain2.gameObject.transform;
			this.TerrainCamera.localPosition = new Vector3(this.TerSize, this.Camera_Y, this.TerSize);
		}
	}
}
