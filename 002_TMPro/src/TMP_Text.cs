/*
 * Declares overridable material hooks on the abstract TMP_Text graphic; their base bodies do
 * nothing, so subclasses must override them for real results.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Profiling;

namespace TMPro
{
    public abstract partial class TMP_Text : MaskableGraphic
    {
        #region Internal Methods
        /// <summary>
        /// Base version ignores all eight arguments and returns 0.
        /// </summary>
        protected virtual long GetMaterial(ushort mat, byte a, int b, int g, Vector3 h, Vector2 i, Color32 r, ushort w) { return default; }
        /// <summary>
        /// Leaves both ref arguments unchanged.
        /// </summary>
        protected virtual void SetSharedMaterials(ref UnicodeChar[] materials, ref int count) { }
        /// <summary>
        /// Returns null here, not an empty array.
        /// </summary>
        protected virtual int[] GetMaterials(int mats) { return default; }
        #endregion
    }
}
