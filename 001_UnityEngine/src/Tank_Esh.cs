/*
 * Pins a physics object while the player's car touches it. Freeze turns off gravity, makes the
 * body kinematic and enables MeshCollider_Big; UnFreeze reverses this when Vehicle3 leaves. A
 * detached barrier follows _Tr and is active only while gravity is on.
 */
using UnityEngine;

public class Tank_Esh : MonoBehaviour {
	public string Descript = " 0.5 дефолтный радиус капсулы";

	public Transform _Tr;
	public Transform _BarrierCollider;
	public Rigidbody _Rigid_GO;
	public PlayerController Player_Controller;
	public CutScene_Controller CutSceneController;
	public MeshCollider MeshCollider_Big;

	private void OnTriggerEnter(Collider other) {
		if(other.gameObject.name == "Vehicle3"){
			// Fetched on first contact, since Freeze and UnFreeze do nothing without it.
			if(!Player_Controller){
				Player_Controller = CutSceneController.Scene_Loaded.Menu_Script.Loader_Script.Player_Controller;
			}
			Freeze();
		}
	}
	void Start (){
		// Detached so Update can hold it at _Tr's position with zero rotation, whatever _Tr's
		// rotation.
		_BarrierCollider.parent = null;
	}
	void Update () {
		if(_BarrierCollider){
			_BarrierCollider.position = _Tr.position;
			if(_BarrierCollider.parent == null){
				_BarrierCollider.eulerAngles = new Vector3(0,0,0);
			}
			if(_Rigid_GO.useGravity){
				if(!_BarrierCollider.gameObject.activeSelf){
					_BarrierCollider.gameObject.SetActive(true);
				}
			}
			else{
				if(_BarrierCollider.gameObject.activeSelf){
					_BarrierCollider.gameObject.SetActive(false);
				}
			}
		}
	}
	private void OnTriggerStay(Collider other) {
		// Re-freezes while the car stays inside with MeshCollider_Big off, covering an entry made
		// before InCar was true.
		if(other.gameObject.layer == 2 && _Rigid_GO.useGravity) {
			if(other.gameObject.name == "Vehicle3" && !MeshCollider_Big.enabled){
				Freeze();
			}
		}
	}
	private void OnTriggerExit(Collider other) {
		if(other.gameObject.name == "Vehicle3"){
			UnFreeze();
		}
	}
	public void Freeze(){
		if(Player_Controller && Player_Controller.InCar){
			_Rigid_GO.useGravity = false;
			_Rigid_GO.isKinematic = true;
			MeshCollider_Big.enabled = true;
		}
	}
	public void UnFreeze () {
		if(Player_Controller && Player_Controller.InCar){
			MeshCollider_Big.enabled = false;
			_Rigid_GO.useGravity = true;
			_Rigid_GO.isKinematic = false;
		}
	}
}
