/*
 * Sums the runtime memory of every loaded texture, including ones not in the scene, and logs the
 * count and total in megabytes when run from the component's context menu.
 */
using System;
using UnityEngine;
using UnityEngine.Profiling;

public class TextureMemoryReporter : MonoBehaviour
{
	public KeyCode triggerKey = KeyCode.M;

	[ContextMenu("Report Texture Memory")]
	public void ReportTextureMemory()
	{
		Texture[] array = Resources.FindObjectsOfTypeAll<Texture>();
		long totalBytes = 0L;
		int textureCount = 0;
		foreach (Texture texture in array)
		{
			if (!(texture == null))
			{
				totalBytes += Profiler.GetRuntimeMemorySizeLong(texture);
				textureCount++;
			}
		}
		// 1048576 is 1024 × 1024, so 5,242,880 bytes logs as 5.00 MB.
		float totalMegabytes = (float)totalBytes / 1048576f;
		Debug.Log($"[TextureMemoryReporter] 🔍 Загружено текстур: {textureCount}, общий объём: {totalMegabytes:F2} MB");
	}
}
