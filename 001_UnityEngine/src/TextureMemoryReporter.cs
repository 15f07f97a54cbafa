using System;
using UnityEngine;
using UnityEngine.Profiling;

/// <summary>
/// Sums the runtime memory of every loaded texture and logs the count and total size.
/// </summary>
public class TextureMemoryReporter : MonoBehaviour
{
	public KeyCode triggerKey = KeyCode.M;

	[ContextMenu("Report Texture Memory")]
	public void ReportTextureMemory()
	{
		Texture[] array = Resources.FindObjectsOfTypeAll<Texture>();
		long num = 0L;
		int num2 = 0;
		foreach (Texture texture in array)
		{
			if (!(texture == null))
			{
				num += Profiler.GetRuntimeMemorySizeLong(texture);
				num2++;
			}
		}
		// Converts bytes to megabytes, since 1048576 is 1024 times 1024.
		float num3 = (float)num / 1048576f;
		Debug.Log($"[TextureMemoryReporter] 🔍 Загружено текстур: {num2}, общий объём: {num3:F2} MB");
	}
}
