/*
 * Clears the hands animator's UziPricel bool, then resets uziPricelSet.
 */
using UnityEngine;

public partial class PlayerController : MonoBehaviour
{
	public void UziPricel_Off()
	{
		// Skips the animator call when the flag is already cleared.
		if (this.uziPricelSet)
		{
			this.HandsGlobalAnim.SetBool("UziPricel", false);
			this.uziPricelSet = false;
		}
	}
}
