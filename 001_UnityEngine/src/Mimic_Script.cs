/*
 * Writes five facial detail values into the face material every frame, in edit mode as well. Start
 * deactivates the object, which stops Update until the object is activated again.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Mimic_Script : MonoBehaviour
{
    public Material DorvenoFace;

    public float Lob_1;
    public float Lob_2;
    public float Sheka;
    public float Veko;
    public float Smile;

    // Start is called before the first frame update
    void Start()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        Upd();
    }

    private void OnDrawGizmos()
    {

    }

    /// <summary>
    /// Public, so it can also be called directly while the object is inactive.
    /// </summary>
    public void Upd()
    {
        // The writes are skipped when no face material is assigned.
        if (DorvenoFace)
        {
            DorvenoFace.SetFloat("_Detail_LOB", Lob_1);
            DorvenoFace.SetFloat("_Detail_LOB2", Lob_2);
            DorvenoFace.SetFloat("_Detail_Sheka", Sheka);
            DorvenoFace.SetFloat("_Detail_Veko", Veko);
            DorvenoFace.SetFloat("_Detail_Smile", Smile);
        }

    }
}
