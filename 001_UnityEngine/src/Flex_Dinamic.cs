/*
 * Makes bones lag behind their parent's motion and spring after it. For each assigned bone, Start
 * builds a "Tar" object under the bone's parent at the bone's local pose, which moves with the
 * parent. It also builds a "Flex" object placed the same way and then detached, so it stays in
 * world space. Update pulls each Flex toward its Tar, faster when far away and snapping on large
 * jumps. LateUpdate copies the Flex position onto the bone, so the bone's position trails the
 * parent.
 */
using UnityEngine;

public class Flex_Dinamic : MonoBehaviour
{
    public Transform Bone_1;
    private GameObject Bone_1_Ref;
    private Transform Bone_1_Ref_TR;
    private GameObject Bone_1_Tar;
    private Transform Bone_1_Tar_TR;

    public Transform Bone_2;
    private GameObject Bone_2_Ref;
    private Transform Bone_2_Ref_TR;
    private GameObject Bone_2_Tar;
    private Transform Bone_2_Tar_TR;

    public float Speed = 5;
    public float Limit = 0.2f;

    public float Fastest = 1f;

    float Timer = 0.1f;

    void Start()
    {
        if (Bone_1)
        {
            Bone_1_Ref = new GameObject("Flex");
            Bone_1_Ref_TR = Bone_1_Ref.transform;
            Bone_1_Ref_TR.parent = Bone_1.parent;
            Bone_1_Ref_TR.localPosition = Bone_1.localPosition;
            Bone_1_Ref_TR.localEulerAngles = Bone_1.localEulerAngles;

            Bone_1_Tar = new GameObject("Tar");
            Bone_1_Tar_TR = Bone_1_Tar.transform;
            Bone_1_Tar_TR.parent = Bone_1.parent;
            Bone_1_Tar_TR.localPosition = Bone_1.localPosition;
            Bone_1_Tar_TR.localEulerAngles = Bone_1.localEulerAngles;

            // Unparenting keeps the world pose just taken under the parent, so Flex starts on Tar
            // and from then on moves only through Update.
            Bone_1_Ref_TR.parent = null;
        }

        if (Bone_2)
        {
            Bone_2_Ref = new GameObject("Flex");
            Bone_2_Ref_TR = Bone_2_Ref.transform;
            Bone_2_Ref_TR.parent = Bone_2.parent;
            Bone_2_Ref_TR.localPosition = Bone_2.localPosition;
            Bone_2_Ref_TR.localEulerAngles = Bone_2.localEulerAngles;

            Bone_2_Tar = new GameObject("Tar");
            Bone_2_Tar_TR = Bone_2_Tar.transform;
            Bone_2_Tar_TR.parent = Bone_2.parent;
            Bone_2_Tar_TR.localPosition = Bone_2.localPosition;
            Bone_2_Tar_TR.localEulerAngles = Bone_2.localEulerAngles;

            Bone_2_Ref_TR.parent = null;
        }
    }

    void Update()
    {
        if (Bone_1)
        {
            // A gap of Limit plus 2 or more, which is 2.2 with the default 0.2, is treated as a
            // jump and closed at once.
            if (Vector3.Distance(Bone_1_Ref_TR.position, Bone_1_Tar_TR.position) >= (Limit + 2))
            {
                Bone_1_Ref_TR.position = Bone_1_Tar_TR.position;
            }
            if (Vector3.Distance(Bone_1_Ref_TR.position, Bone_1_Tar_TR.position) >= Limit)
            {
                Fastest = 3f;
            }
            else
            {
                Fastest = 1f;
            }
            // Fastest is shared by both bones but set right before each use. With Speed 5, Fastest
            // 3 and a 0.02 s frame, t is 0.3, closing 30% of the gap.
            Bone_1_Ref_TR.position = Vector3.Lerp(Bone_1_Ref_TR.position, Bone_1_Tar_TR.position, Time.deltaTime * Speed * Fastest);
        }
        if (Bone_2)
        {
            if (Vector3.Distance(Bone_2_Ref_TR.position, Bone_2_Tar_TR.position) >= (Limit + 2))
            {
                Bone_2_Ref_TR.position = Bone_2_Tar_TR.position;
            }
            if (Vector3.Distance(Bone_2_Ref_TR.position, Bone_2_Tar_TR.position) >= Limit)
            {
                Fastest = 3f;
            }
            else
            {
                Fastest = 1f;
            }
            Bone_2_Ref_TR.position = Vector3.Lerp(Bone_2_Ref_TR.position, Bone_2_Tar_TR.position, Time.deltaTime * Speed * Fastest);
        }

    }

    void LateUpdate()
    {
        if (Bone_1)
        {
            // Runs in LateUpdate so the lagged position replaces whatever position the bone's
            // animation gave it this frame.
            Bone_1.position = Bone_1_Ref_TR.position;
        }

        if (Bone_2)
        {
            Bone_2.position = Bone_2_Ref_TR.position;
        }
    }
}
