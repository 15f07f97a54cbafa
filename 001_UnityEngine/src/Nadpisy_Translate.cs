/*
 * Resets the attached TextMesh to DefaultText followed by a newline.
 */
using UnityEngine;

public class Nadpisy_Translate : MonoBehaviour
{
    [TextArea] public string DefaultText;

    public void Tex_Default_Rus()
    {
        this.gameObject.GetComponent<TextMesh>().text = DefaultText + "\n";
    }
}
