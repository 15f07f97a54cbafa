/*
 * Sets the TextMesh colour to textColor on Awake, on every Update, including in edit mode, and
 * when the property is set.
 */
using UnityEngine;

[ExecuteAlways]
public class TextMesh_Color : MonoBehaviour
{
    [SerializeField]
    public Color textColor = Color.white;

    private TextMesh textMesh;

    void Awake()
    {
        textMesh = GetComponent<TextMesh>();
        ApplyColor();
    }

    void Update()
    {
        ApplyColor();
    }

    private void ApplyColor()
    {
        // The colour is written only when it differs from textColor.
        if (textMesh != null && textMesh.color != textColor)
        {
            textMesh.color = textColor;
        }
    }

    // Если нужно и через публичное свойство
    public Color TextColor
    {
        get { return textColor; }
        set { textColor = value; ApplyColor(); }
    }
}
