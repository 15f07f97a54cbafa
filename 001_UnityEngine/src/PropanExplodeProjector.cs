using UnityEngine;

public class PropanExplodeProjector : MonoBehaviour
{
	public Projector proj;

	// Start is called before the first frame update
	void Start()
	{
		proj = gameObject.GetComponent<Projector>();
	}

	// Update is called once per frame
	void Update()
	{
		if(proj)
		{
			// The far clip shrinks by 0.06 per second; starting from 1 it reaches 0.13 in about
			// 14.5 s, and then the object is disabled.
			proj.farClipPlane -= Time.deltaTime*0.06f;
			if(proj.farClipPlane <= 0.13f)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
