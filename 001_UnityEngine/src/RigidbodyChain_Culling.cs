/*
 * Turns on physics for a chain of Rigidbodies only while the player is within 50 units of
 * TargetTR, and plays clinking sounds on selected links that moved since the last check.
 * LoadRigid, run from the context menu, fills the arrays from child bodies. Update polls on a
 * timer, finds the player through SceneLoaded_Comp, and calls CheckDistDorveno, which switches
 * physics on or off and then calls CheckDinamic.
 */
using UnityEngine;

public class RigidbodyChain_Culling : MonoBehaviour
{
    public Rigidbody[] ChainRigid_Preload;
    int _IntRigid;
    public Rigidbody[] ChainRigid;
    public Transform PlayerTR;
    public Transform TargetTR;
    public SceneLoaded SceneLoaded_Comp;
    public float Timer = 0.2f;

    public Transform[] Chain_Dinamic;
    public AudioSource[] Chain_Dinamic_Sound;
    public AudioClip[] Chain_Dinamic_Sound_Clip;
    public Vector3[] lastPosition; // Массив для хранения предыдущих позиций объектов
	int ClipID;
    public float movementThreshold = 0.01f; // Пороговое значение для определения движения
    public float minMovementThreshold = 0.001f; // Минимальное пороговое значение движения
	float _Dist;
	void Start()
	{
		// lastPosition must already be sized to match Chain_Dinamic, as LoadRigid does.
		for (int i = 0; i < Chain_Dinamic.Length; i++)
		{
			lastPosition[i] = Chain_Dinamic[i].position;
		}
	}

    void Update()
    {
        Timer -= Time.deltaTime;
        if(Timer <= 0)
        {
            if(!PlayerTR)
            if(SceneLoaded_Comp.Menu_Script)
            if(SceneLoaded_Comp.Player_TR)
                PlayerTR = SceneLoaded_Comp.Player_TR;

            CheckDistDorveno();
            // First check after 0.2 seconds, then every 0.83 seconds. This interval is also the
            // window over which link movement is measured.
            Timer = 0.83f;
        }
    }

    int NumberList;
    int NumberList2;
    int _IntRigid_Din;
    /// <summary>
    /// Two passes: the first counts bodies with gravity on, and those named Dummy006, so the arrays
    /// are sized exactly; the second fills them. Bodies with gravity off are skipped, so run this
    /// while the chain's physics is on.
    /// </summary>
    [ContextMenu("_LoadRigid")]
    void LoadRigid()
    {
        _IntRigid = 0;
        NumberList = 0;
        NumberList2 = 0;
        _IntRigid_Din = 0;
        ChainRigid_Preload = GetComponentsInChildren<Rigidbody>();
        for (int i = 0; i < ChainRigid_Preload.Length; i++)
        {
            if(ChainRigid_Preload[i].useGravity)
            {
                _IntRigid++;
                if(ChainRigid_Preload[i].gameObject.name == "Dummy006")
                    _IntRigid_Din++;
            }
        }

        ChainRigid = new Rigidbody[_IntRigid];
        Chain_Dinamic = new Transform[_IntRigid_Din];
        Chain_Dinamic_Sound = new AudioSource[_IntRigid_Din];
        lastPosition = new Vector3[_IntRigid_Din];
        for (int i = 0; i < ChainRigid_Preload.Length; i++)
        {
            if(ChainRigid_Preload[i].useGravity)
            {
                if(ChainRigid_Preload[i].gameObject.name == "Dummy006")
                {
                    Chain_Dinamic[NumberList2] =  ChainRigid_Preload[i].gameObject.transform;
                    Chain_Dinamic_Sound[NumberList2] = ChainRigid_Preload[i].gameObject.GetComponent<Chain_Dinamic>()._Sound;
                    NumberList2++;
                }
                ChainRigid[NumberList] = ChainRigid_Preload[i];
                NumberList++;
            }
        }
        
    }

    void RigidOn()
    {
        // The first body stands in for the whole chain's state, so changes run only on a
        // transition. ChainRigid must not be empty.
        if(ChainRigid[0].useGravity == false)
        {
            foreach (Rigidbody item in ChainRigid)
            {
                item.useGravity = true;
                item.isKinematic = false;
            }
        }
    }

    void RigidOff()
    {
        if(ChainRigid[0].useGravity)
        {
            foreach (Rigidbody item in ChainRigid)
            {
                item.useGravity = false;
                item.isKinematic = true;
            }
        }
    }

	void CheckDistDorveno()
	{
		if(PlayerTR)
		{
            if(Vector3.Distance(TargetTR.position, PlayerTR.position) <= 50)
                RigidOn();
            else
                RigidOff();

            CheckDinamic();
		}
	}

	void CheckDinamic()
	{
		for (int i = 0; i < Chain_Dinamic.Length; i++)
		{
            _Dist = Vector3.Distance(Chain_Dinamic[i].position, lastPosition[i]);
			// Проверяем, перескочил ли объект пороговое значение позиции
			if(_Dist > minMovementThreshold)
			if(_Dist > movementThreshold)
			if(Chain_Dinamic_Sound[i].isPlaying == false)
			{
				// A sound plays only if the link moved more than both thresholds since the last
				// check and its source is silent. Volume is 1 past twice both thresholds, else
				// 0.5: with the defaults, a 0.015 move plays at 0.5 and a 0.03 move at 1. The clip
				// index runs 0–3, so four clips are needed.
				ClipID = Random.Range(0,4);
				Chain_Dinamic_Sound[i].clip = Chain_Dinamic_Sound_Clip[ClipID];
				Chain_Dinamic_Sound[i].pitch = Random.Range(1f,1.16f);
				if(_Dist > (minMovementThreshold*2))
					if(_Dist > (movementThreshold*2))
						Chain_Dinamic_Sound[i].volume = 1;
					else
						Chain_Dinamic_Sound[i].volume = 0.5f;
				else
					Chain_Dinamic_Sound[i].volume = 0.5f;
				
				Chain_Dinamic_Sound[i].Play();
			}


			// Сохраняем текущую позицию блока в массив
			lastPosition[i] = Chain_Dinamic[i].position;
		}
	}
}
