/*
 * Sets Unity's texture streaming mip budget. The budget is either a fixed value passed in, a
 * figure derived from VRAM and the menu quality level, or a low preload value of 399 that a
 * delayed coroutine later replaces. Set_PreloadBudget stores the current budget in
 * budgetPreloadCash before lowering it. Set_NormBudget writes that stored value back 2.2 seconds
 * later, so it restores only what an earlier Set_PreloadBudget saved. Two private helpers sum
 * texture memory through the Profiler and log the totals.
 */
using UnityEngine.Rendering;
using UnityEngine.Profiling;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class StreamingTextures : MonoBehaviour
{

	public MenuScriptMain Menu_Script;
	public bool Intro_Set;

	/// <summary>
	/// Holds the last computed budget as a field, so a QualID outside 0–4 keeps the previous value
	/// (zero at first, which the clamp then raises to 400).
	/// </summary>
	int budgetCash;
    public int budgetPreloadCash;

    void Start()
	{
	}

	void Check_Memory()
	{
		long totalMemory = 0;
		Texture[] textures = Resources.FindObjectsOfTypeAll<Texture>();

		foreach (Texture tex in textures)
		{
			totalMemory += Profiler.GetRuntimeMemorySizeLong(tex);
		}

		Debug.Log($"Используемая память текстурами: {totalMemory / (1024f * 1024f):F2} MB");

		int vramMB = SystemInfo.graphicsMemorySize;
		Debug.Log($"VRAM: {vramMB} MB");
	}	

	
	void CalculateTextureMemory()
	{
    	Texture[] textures = Resources.FindObjectsOfTypeAll<Texture>();
    	long totalMemory = 0;
    	Dictionary<string, long> textureMem = new Dictionary<string, long>();

    	foreach (Texture tex in textures) {
    	    if (tex == null || string.IsNullOrEmpty(tex.name)) continue;

    	    long size = Profiler.GetRuntimeMemorySizeLong(tex);
    	    totalMemory += size;

    	    // Only the first texture seen under a name goes into the top-10 table, but every named
    	    // texture still counts toward totalMemory.
    	    if (!textureMem.ContainsKey(tex.name))
    	        textureMem[tex.name] = size;
    	}

    	Debug.Log("=============== Texture Memory Report ===============");
		int count = 0;
    	// The list is ordered largest first, so stopping after ten entries logs the ten biggest
    	// names.
    	foreach (var kv in SortedBySize(textureMem)) {
    	    Debug.Log($"{kv.Key} -> {kv.Value / (1024f * 1024f):F2} MB");
    	    if (++count >= 10) break; // топ-10
    	}

    	Debug.Log($"Textures found: {textures.Length}");
    	Debug.Log($"Total memory: {totalMemory / (1024f * 1024f):F2} MB");
	}

    // Сортировка текстур по размеру, от большей к меньшей
    IEnumerable<KeyValuePair<string, long>> SortedBySize(Dictionary<string, long> dict) {
        var list = new List<KeyValuePair<string, long>>(dict);
        list.Sort((a, b) => b.Value.CompareTo(a.Value));
        return list;
    }



    /// <summary>
    /// Example: 8192 MB VRAM at QualID 2 gives 8192 × 0.55 = 4505.6, which rounds to 4506 and stays
    /// unclamped. 1024 MB at QualID 4 gives 204.8, which rounds to 205 and is raised to 400. The
    /// Intro_Set branch ignores QualID and uses 60%.
    /// </summary>
    int CalculateBudget(int vramMB) {// Расчет бюджета текстур

		if (Intro_Set)
		{
			budgetCash = Mathf.RoundToInt(vramMB * 0.6f); 
		}
		else
		{
			if (Menu_Script.QualID == 0)
			{
				budgetCash = 6000; 
			}

			if (Menu_Script.QualID == 1)
			{
				budgetCash = Mathf.RoundToInt(vramMB * 0.75f); 
			}

			if (Menu_Script.QualID == 2)
			{
				budgetCash = Mathf.RoundToInt(vramMB * 0.55f); 
			}

			if (Menu_Script.QualID == 3)
			{
				budgetCash = Mathf.RoundToInt(vramMB * 0.30f); 
			}

			if (Menu_Script.QualID == 4)
			{
				budgetCash = Mathf.RoundToInt(vramMB * 0.2f); 
			}
		}


	  return Mathf.Clamp(budgetCash, 400, 6000);
	}


	public void Set_PreloadBudget()
	{
		// Saves the live budget unless a real value (400 or more) is already stored and the live
		// budget is the 399 preload value, so a second preload call does not overwrite the saved
		// budget with 399.
		if (budgetPreloadCash < 400 || (int)QualitySettings.streamingMipmapsMemoryBudget != 399)
		{
			budgetPreloadCash = (int)QualitySettings.streamingMipmapsMemoryBudget;
		}

		 QualitySettings.streamingMipmapsMemoryBudget = 399;
	}

	public void Set_NormBudget()
	{
		StartCoroutine(Set_NormBudget_Corut());
	}

	/// <summary>
	/// Created once and yielded on every call, so each restore does not allocate a new wait object.
	/// </summary>
	readonly WaitForSeconds wfs_22 = new WaitForSeconds(2.2f);
    IEnumerator Set_NormBudget_Corut()
    {
		yield return wfs_22;
	
		QualitySettings.streamingMipmapsMemoryBudget = budgetPreloadCash;
		   
		Debug.Log("Normalization Budget on Level !!!!  - " + budgetPreloadCash);
    }



	public void Set_Streaming_Budget(int _Budget) {// Автонастройка бюджета

		// Any positive argument is applied directly; zero or a negative value switches to the
		// VRAM-based calculation.
		if (_Budget >= 1)
		{
			QualitySettings.streamingMipmapsMemoryBudget = (float)_Budget;
			return;
		}



		int vramMB = SystemInfo.graphicsMemorySize;
		int newBudget = CalculateBudget(vramMB);
		Debug.Log($"Detected VRAM: {vramMB} MB, Setting Budget: {newBudget} MB");
		QualitySettings.streamingMipmapsMemoryBudget = newBudget;    

	}




}
