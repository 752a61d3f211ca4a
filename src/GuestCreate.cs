/*
 * Decides whether a guest arrives and spawns one. isCreateGuest needs a free computer and then a
 * random roll whose chance rises with reputation. CreateGuest picks one of three guest prefabs at
 * 80/10/10 odds, gives it a random skin and hair material, and instantiates it at the entrance.
 */
using UnityEngine;

public class GuestCreate : MonoBehaviour {
	public GameObject Prefabs_Guest_Normal;
	public GameObject Prefabs_Guest_Big;
	public GameObject Prefabs_Pain;
	public ComputerManager comManager;
	/// <summary>
	/// Only indices 0–3 are ever picked for skin or hair.
	/// </summary>
	public Material[] MaterialGroup = new Material[5];
	public Opinion opinion;

	/// <summary>
	/// Each reputation band has a fixed chance: 0.15 below 0, then 0.25 up to 0.8 in steps, and
	/// certain at 1000 or more. For example, Reputation 250 falls in 200–300 and returns true 45%
	/// of the time.
	/// </summary>
	private bool CalculateReputationAndCreate() {       // 평판에 따라 컴퓨터 이용객의 수가 비례해서 늘어나도록 함
		if(GameInformation.Reputation < 0) {
			if(Random.value < 0.15f) {
				return true;
			}
		} else if(0 <= GameInformation.Reputation && GameInformation.Reputation < 100) {
			if(Random.value < 0.25f) {
				return true;
			}
		} else if(100 <= GameInformation.Reputation && GameInformation.Reputation < 200) {
			if(Random.value < 0.35f) {
				return true;
			}
		} else if(200 <= GameInformation.Reputation && GameInformation.Reputation < 300) {
			if(Random.value < 0.45f) {
				return true;
			}
		} else if(300 <= GameInformation.Reputation && GameInformation.Reputation < 400) {
			if(Random.value < 0.55f) {
				return true;
			}
		} else if(400 <= GameInformation.Reputation && GameInformation.Reputation < 500) {
			if(Random.value < 0.65f) {
				return true;
			}
		} else if(500 <= GameInformation.Reputation && GameInformation.Reputation < 800) {
			if(Random.value < 0.75f) {
				return true;
			}
		} else if(800 <= GameInformation.Reputation && GameInformation.Reputation < 1000) {
			if(Random.value < 0.8f) {
				return true;
			}
		} else {
			return true;
		}
		return false;
	}

	public bool isCreateGuest() {
		// Because && short-circuits, no reputation roll is made when no computer is free.
		if(comManager.isEmptyComputerExist() && CalculateReputationAndCreate()) {
			return true;
		}
		return false;
	}

	public void CreateGuest() {
		// The integer Random.Range gives 0–3, never 4.
		int skin_index = Random.Range(0, 4);        // 피부 색 정해짐
		int hair_index = Random.Range(0, 4);        // 머리 색 정해짐
		float guestRand = Random.value;

		// Below 0.8 spawns a normal guest, 0.8–0.9 a big eater, and anything above a PAIN guest.
		// The materials are written onto the prefab object itself, so each instance takes the
		// current colors and the prefab keeps the last ones chosen.
		if(guestRand < 0.8f) {
			// 일반 손님
			Prefabs_Guest_Normal.transform.GetChild(2).GetChild(2).GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[skin_index];
			Prefabs_Guest_Normal.transform.GetChild(2).GetChild(3).GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[skin_index];
			Prefabs_Guest_Normal.transform.GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[skin_index];
			Prefabs_Guest_Normal.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[hair_index];
			Prefabs_Guest_Normal.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[hair_index];
			// Normal and PAIN guests enter at x 1.5, while the big eater enters at x −1.5.
			Instantiate(Prefabs_Guest_Normal, new Vector3(1.5f, 0.5f, 92f), Quaternion.identity);
			
		} else if(0.8f <= guestRand && guestRand <= 0.9f) {
			// 먹보 손님
			Prefabs_Guest_Big.transform.GetChild(2).GetChild(2).GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[skin_index];
			Prefabs_Guest_Big.transform.GetChild(2).GetChild(3).GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[skin_index];
			Prefabs_Guest_Big.transform.GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[skin_index];
			Prefabs_Guest_Big.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[hair_index];
			Prefabs_Guest_Big.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[hair_index];
			Instantiate(Prefabs_Guest_Big, new Vector3(-1.5f, 0.5f, 92f), Quaternion.identity);
			// Only the big-eater branch posts an opinion, with a neutral score of 0.
			opinion.AddGuestOpinion("사장 : 와, 많이 먹는 손님이 왔어요! 매출에 도움이 되겠네요.", 0);
		} else {
			// 폐인 손님
			Prefabs_Pain.transform.GetChild(2).GetChild(2).GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[skin_index];
			Prefabs_Pain.transform.GetChild(2).GetChild(3).GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[skin_index];
			Prefabs_Pain.transform.GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[skin_index];
			Prefabs_Pain.transform.GetChild(2).GetChild(1).GetChild(0).GetChild(0).GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[hair_index];
			Prefabs_Pain.transform.GetChild(2).GetChild(1).GetChild(1).GetChild(0).GetChild(1).GetComponent<MeshRenderer>().material = MaterialGroup[hair_index];
			Instantiate(Prefabs_Pain, new Vector3(1.5f, 0.5f, 92f), Quaternion.identity);
		}
	}
}
