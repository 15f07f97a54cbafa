/*
 * Binds a displacement map on the terrain material on a repeating timer. Each time Timer expires,
 * textureR is set as _DisplaceMap and Timer is rearmed to TimerRef. Create_Texture instead builds
 * a white texture with one black pixel at the car's offset from the terrain.
 */
using UnityEngine;

public class TextureDisplaceProcedural : MonoBehaviour
{
	public Transform TerrainTR;
	public Transform CarTR;
	public Material TerrainMat;
	public Texture2D texture;
	public RenderTexture textureR;
	public int Width;
	public int Height;
	public float WidthCoord;
	public float HeightCoord;
	public float Timer;
	public float TimerRef;

	private void Start()
	{
	}

	private void Update()
	{
		this.Timer -= Time.deltaTime;
		if (this.Timer <= 0f)
		{
			this.DrawTrail();
			this.Timer = this.TimerRef;
		}
	}

	[ContextMenu("CheckPose")]
	private void CheckPose()
	{
	}

	private void DrawTrail()
	{
		this.TerrainMat.SetTexture("_DisplaceMap", this.textureR);
	}

	private void Create_Texture()
	{
		// The offsets are absolute distances on x and z, so a car 10 units away on x gives pixel
		// column 13 (10 × 1.28 = 12.8, rounded).
		this.WidthCoord = Mathf.Abs(this.TerrainTR.position.x - this.CarTR.position.x);
		this.HeightCoord = Mathf.Abs(this.TerrainTR.position.z - this.CarTR.position.z);
		int width = this.Width;
		int height = this.Height;
		this.texture = new Texture2D(width, height, TextureFormat.ARGB32, false)
		{
			filterMode = FilterMode.Bilinear
		};
		for (int i = 0; i < width; i++)
		{
			for (int j = 0; j < height; j++)
			{
				this.texture.SetPixel(j, -1 - i, Color.white);
			}
		}
		this.texture.SetPixel(Mathf.RoundToInt(this.WidthCoord * 1.28f), Mathf.RoundToInt(this.HeightCoord * 1.28f), Color.black);
		// Apply uploads the SetPixel writes to the GPU; without it they would not appear in the
		// material.
		this.texture.Apply();
		this.TerrainMat.SetTexture("_DisplaceMap", this.texture);
	}
}
