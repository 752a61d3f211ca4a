/*
 * Runs one guest's visit as a state machine. A coroutine started in Start reads Guest_State every
 * half second and moves the guest through its steps: claim a free computer, walk to it, play,
 * sometimes order food or a drink, join a payment line, then walk to the door and be destroyed.
 * The leave time is fixed at spawn from the game clock plus a number of hours that depends on the
 * guest type, and CheckIsGoHome compares both as minute totals on each GAME tick. The guest shares
 * state with ComManager, WaitingControl and its computer: it sets MyComputer.guest, adds itself to
 * the noodle or beverage waiting list, and holds one WaitingLine slot at a time while queuing.
 */
using UnityEngine;
using System.Collections;

public class Guest : People {
	public AnimationClip clip;
	/// <summary>
	/// Copied from the game clock at spawn. Each hour and minute is kept as a tens digit (back_)
	/// and a units digit (front_), as the 600/60/10/1 weights in CheckIsGoHome show.
	/// </summary>
	private TimeManager.Time StartTime;
	private TimeManager.Time EndTime;
	private int EndDay;
	private WaitingLine WaitLine;
	/// <summary>
	/// Counts half-second ticks spent in the front slot (LineNum 0) and is reset after every 38.
	/// </summary>
	private int WaitingTime;
	/// <summary>
	/// Minute totals cached by CheckIsGoHome; isIdleTime reads them without recomputing.
	/// </summary>
	private int GameTimeSum;
	private int EndTimeSum;
	public Guest.GuestState Guest_State;
	public Computer MyComputer;
	/// <summary>
	/// Set to GetInstanceID in Start and used to find this guest in the WaitingControl lists.
	/// </summary>
	public int id;
	public GameInformation.GameType MyGame;

	/// <summary>
	/// Read in Start by SetEndTime and SetEatRandomValue, so it has to be set before Start runs,
	/// for example on the prefab.
	/// </summary>
	public Guest.GuestType Guestype = Guest.GuestType.NORMAL;
	/// <summary>
	/// Whole hours played; it sets the leave time and is also the number of hours billed in
	/// GOING_DOOR.
	/// </summary>
	private int PlayTime = 1;
	private float WantEatRandomValue = 0.02f;

	public enum GuestState {
		NONE,
		SELECT_COMPUTER,
		GAME,
		GOING_COMPUTER,
		EAT_NOODLE,
		EAT_BEVERAGE,
		GOING_CALCULATE,
		WAITING_CALCULATE,
		GOING_DOOR,
		DELETE
	}

	public enum GuestType {
		NONE,
		LIKE_EAT,
		PAIN,
		NORMAL
	}

	#region 캐릭터의 게임 플레이에 따른 애니메이션 출력 함수
	/// <summary>
	/// A name that matches none of the five cases leaves the animator untouched.
	/// </summary>
	public void PlayAni(string _PlayAniName) {
		if (_PlayAniName.Equals("Move")) {
			Ani.Play("Move");
			Ani.SetBool("IsWaiting", false);
		} else if (_PlayAniName.Equals("Waiting")) {
			Ani.Play("Waiting");
			Ani.SetBool("IsWaiting", true);
		} else if (_PlayAniName.Equals("Game")) {
			// Sets a random GameValue in [0,1] before Before_Game starts.
			Ani.SetFloat("GameValue", Random.value);
			Ani.Play("Before_Game");
			Ani.SetBool("IsGame", true);
		} else if (_PlayAniName.Equals("EatNoodle")) {
			Ani.Play("EatNoodle");
		} else if(_PlayAniName.Equals("EatWater")) {
			Ani.Play("EatWater");
		}
	}
	#endregion

	/// <summary>
	/// Init comes first because the inherited Ani and nvAgent are used later. SetStartTime must run
	/// before SetEndTime, which copies StartTime.
	/// </summary>
	void Start() {
		Init();
		id = GetInstanceID();
		Guest_State = GuestState.SELECT_COMPUTER;
		SetStartTime();
		SetEndTime();
		SetEatRandomValue();
		StartCoroutine(GuestAction());
	}

	#region Get 함수
	public int GetEndDay() {
		return EndDay;
	}

	public string GetStartTime() {
		// back_hour is turned into a string first so the remaining digits are joined as text
		// rather than added; for example, 0, 9, 0, 5 gives "09 : 05".
		return StartTime.back_hour.ToString() + StartTime.front_hour + " : " + StartTime.back_minute + StartTime.front_minute;
	}

	public string GetEndTime() {
		return EndTime.back_hour.ToString() + EndTime.front_hour + " : " + EndTime.back_minute + EndTime.front_minute;
	}

	/// <summary>
	/// PAIN and NONE both return the third label.
	/// </summary>
	public string GetGuestType() {
		if(this.Guestype == GuestType.NORMAL) {
			return "보통손님";
		} else if(this.Guestype == GuestType.LIKE_EAT) {
			return "먹보손님";
		} else {
			return "페인 손님";
		}
	}
	#endregion

	#region 컴퓨터에 앉은 시간, 놀게될 시간, 떠날 시간 설정
	private void SetStartTime() {      // 앉은 시간 설정
		StartTime.back_hour = GameInformation.GameTime.back_hour;
		StartTime.front_hour = GameInformation.GameTime.front_hour;
		StartTime.back_minute = GameInformation.GameTime.back_minute;
		StartTime.front_minute = GameInformation.GameTime.front_minute;
	}

	/// <summary>
	/// Example: a NORMAL guest arriving at 22:30 who draws PlayTime 3 gets front_hour 5, which
	/// triggers the day rollover below and gives 01:30 on EndDay + 1.
	/// </summary>
	private void SetEndTime() {        // 놀 다가 떠날 시간 설정
		EndDay = GameInformation.Day;
		EndTime.back_hour = StartTime.back_hour;
		EndTime.front_hour = StartTime.front_hour;
		EndTime.back_minute = StartTime.back_minute;
		EndTime.front_minute = StartTime.front_minute;
		if(Guestype == GuestType.NORMAL) {
			// The integer Random.Range leaves out its upper bound, so the draws are 1–3 hours, 3–4
			// hours, or 6–9 hours for any other type.
			PlayTime = Random.Range(1, 4);
		} else if(Guestype == GuestType.LIKE_EAT) {
			PlayTime = Random.Range(3, 5);
		} else {
			PlayTime = Random.Range(6, 10);
		}
		EndTime.front_hour += PlayTime;
		// Carries into the tens digit; for example, 19 + 3 gives front 12, which becomes 22.
		if(EndTime.front_hour >= 10) {
			EndTime.front_hour -= 10;
			EndTime.back_hour++;
		}
		// Any result of 24 or more wraps to the next day. For example, 23 + 9 carries to 32 (back
		// 3, front 2) and becomes 2 + 30 − 24 = 08.
		if((EndTime.front_hour >= 4 && EndTime.back_hour == 2) || EndTime.back_hour == 3) {
			EndDay++;
			EndTime.front_hour = (EndTime.front_hour + EndTime.back_hour * 10 - 24);
			EndTime.back_hour = 0;
		}
	}
	#endregion

	/// <summary>
	/// Called on every GAME tick. The first time the clock passes the leave time, it ends the
	/// session and moves to GOING_CALCULATE or GOING_DOOR, so it returns true only once.
	/// </summary>
	private bool CheckIsGoHome() {        // 집에 갈 시간인지 판단함
		// Both times are turned into minutes since day zero; day 1 at 01:30 gives 1440 + 0 + 60 +
		// 30 + 0 = 1530.
		GameTimeSum = GameInformation.Day * 1440 + GameInformation.GameTime.back_hour * 600 + GameInformation.GameTime.front_hour * 60 + GameInformation.GameTime.back_minute * 10 + GameInformation.GameTime.front_minute;
		EndTimeSum = EndDay * 1440 + EndTime.back_hour * 600 + EndTime.front_hour * 60 + EndTime.back_minute * 10 + EndTime.front_minute;
		if(GameTimeSum > EndTimeSum) {
			Ani.Play("Move");
            Ani.SetBool("IsGame", false);
			// This can be null; the guest then goes straight to the door and the GOING_DOOR
			// billing is skipped.
			WaitLine = WaitingControl.GetFastestLine();
			// Takes out any pending order by id, so a guest who has left no longer sits in a
			// serving queue.
			if(MyComputer.WantProduct == GameInformation.SaleProduct.COLA ||
				 MyComputer.WantProduct == GameInformation.SaleProduct.FANTA ||
				 MyComputer.WantProduct == GameInformation.SaleProduct.SIDA) {
				if(WaitingControl.BeverageWaitingList.Exists(x=>x.id.Equals(this.id))) {
					WaitingControl.BeverageWaitingList.RemoveAt(WaitingControl.BeverageWaitingList.FindIndex(x=>x.id.Equals(this.id)));
				}
			}

			if(MyComputer.WantProduct == GameInformation.SaleProduct.NOODLE) {
				if(WaitingControl.NoodleWaitingList.Exists(x=>x.id.Equals(this.id))) {
					WaitingControl.NoodleWaitingList.RemoveAt(WaitingControl.NoodleWaitingList.FindIndex(x=>x.id.Equals(this.id)));
				}
			}

			// Frees the computer before leaving so ComManager can hand it to another guest.
			MyComputer.SetNotUsing();
			MyComputer.guest = null;

			if(WaitLine != null) {
				WaitLine.SetUsing(this);
				nvAgent.SetDestination(WaitLine.transform.position);
				nvAgent.Resume();
				Guest_State = GuestState.GOING_CALCULATE;
			} else {
				Guest_State = GuestState.GOING_DOOR;
			}

			return true;
		}

		return false;
	}

	/// <summary>
	/// Uses the totals from the CheckIsGoHome call on the same tick, so it must be called after
	/// that. It is true only with more than 30 game minutes left.
	/// </summary>
	private bool isIdleTime() {		// 시간이 남는지 판단
		if((EndTimeSum - GameTimeSum) > 30) {
			return true;
		}
		return false;
	}

	#region Random 평가 함수
	/// <summary>
	/// A score of 0–10 gives a complaint (−1), 20–40 gives a neutral remark (0), and the last
	/// branch gives praise (+1).
	/// </summary>
	private void EstimateComputerValue() {      // 컴퓨터 평가시스템 구현
		int computerValue = MyComputer.CalculateComputerValue();
		if(0 <= computerValue && computerValue <= 10) {
			opinion.AddGuestOpinion(MyComputer.PCNum + "번 컴퓨터 사양이 안 좋아서 불만이에요.", -1);
		} else if(20 <= computerValue && computerValue <= 40) {
			opinion.AddGuestOpinion(MyComputer.PCNum + "번 컴퓨터 사양이 보통 정도 인 것 같아요.", 0);
		} else {
			opinion.AddGuestOpinion(MyComputer.PCNum + "번 컴퓨터 사양은 정말 최고에요!", 1);
		}
	}

	/// <summary>
	/// Exactly one game gives a complaint, three or more gives praise, and exactly two adds no
	/// opinion.
	/// </summary>
	private void EstimateGameSelect() {			// 게임 평가시스템 구현
		if(selectHelper.GetGameQuantity() == 1) {
			opinion.AddGuestOpinion("손님 : 게임 개수가 너무 부족해요!", -1);
		} else if(selectHelper.GetGameQuantity() >= 3) {
			opinion.AddGuestOpinion("손님 : 게임 개수가 만족스러워요!", 1);
		}
	}
	#endregion

	#region 손님 상태별 놀거리 설정 함수
	/// <summary>
	/// Chance per GAME tick of wanting food or a drink; any type other than NORMAL or LIKE_EAT
	/// never orders.
	/// </summary>
	private void SetEatRandomValue() {      // 각 손님마다 놀거리 설정
		if(Guestype == GuestType.NORMAL) {
			WantEatRandomValue = 0.02f;
		} else if(Guestype == GuestType.LIKE_EAT) {
			WantEatRandomValue = 0.08f;
		} else {
			WantEatRandomValue = 0.0f;
		}
	}
	#endregion

	/// <summary>
	/// Runs once every 0.5 s. The loop never breaks and ends only when DELETE destroys the object.
	/// </summary>
	IEnumerator GuestAction() {       // 손님의 상태에 따른 행동 함수
		while(true) {
			switch(Guest_State) {
				case GuestState.SELECT_COMPUTER:        // 비어 있는 컴퓨터 중 가까운 컴퓨터 찾기
					MyComputer = ComManager.GetEmptyComputer();
					// With no free computer the guest heads for the door, and because WaitLine is
					// null nothing is billed.
					if(MyComputer != null) {
						MyComputer.guest = this;
						nvAgent.SetDestination(MyComputer.transform.position);
						Guest_State = GuestState.GOING_COMPUTER;
					} else {
						Guest_State = GuestState.GOING_DOOR;
					}
					break;
				case GuestState.GOING_COMPUTER:     // 컴퓨터에 갈 시 방향 잡히는 것 연출
					if(MyComputer != null) {
						// Arrival is checked against Object_Distance only on each half-second
						// tick.
						if(Vector3.Distance(transform.position, MyComputer.transform.position) < GameInformation.Object_Distance) {
							MyComputer.GameScreenOn();
							nvAgent.Stop();

							PlayAni("Game");
							Guest_State = GuestState.GAME;

							// PCs 0–6 and 12–15 are sat at from the −x side, facing +90° yaw; all
							// other PCs from the +x side, facing −90°.
							if( (0 <= MyComputer.PCNum && MyComputer.PCNum <= 6) || 
                                (12 <= MyComputer.PCNum && MyComputer.PCNum <= 15)   ) {
								transform.position = new Vector3(MyComputer.transform.position.x - 2f, transform.position.y, MyComputer.transform.position.z + 0.4f);
								transform.rotation = Quaternion.Euler(0f, 90f, 0f);
							} else {
								transform.position = new Vector3(MyComputer.transform.position.x + 2f, transform.position.y, MyComputer.transform.position.z - 0.4f);
								transform.rotation = Quaternion.Euler(0f, -90f, 0f);
							}

							// Arriving gives a 20% chance of rating the PC and, independently, a
							// 10% chance of rating the game selection.
							if(Random.value < 0.2f) {
								EstimateComputerValue();
							}

							if(Random.value < 0.1f) {
								EstimateGameSelect();
							}
						}
					}
					
					break;
				case GuestState.GAME:       // 게임할 시 게임 정산 시간이 되었는가, 놀거리는 생겼는가 확인하고 선택함
					// The seat position is set again on every tick so the guest stays placed at
					// the computer.
					if( (0 <= MyComputer.PCNum && MyComputer.PCNum <= 6) || 
                        (12 <= MyComputer.PCNum && MyComputer.PCNum <= 15)   ) {
						transform.position = new Vector3(MyComputer.transform.position.x - 2f, transform.position.y, MyComputer.transform.position.z + 0.4f);
						transform.rotation = Quaternion.Euler(0f, 90f, 0f);
					} else {
						transform.position = new Vector3(MyComputer.transform.position.x + 2f, transform.position.y, MyComputer.transform.position.z - 0.4f);
						transform.rotation = Quaternion.Euler(0f, -90f, 0f);
					}

					if(!CheckIsGoHome()) {      // 놀다가 정산 시간이 안 되었을 시
						// An order needs both the random draw and more than 30 minutes left before
						// leaving.
						if(Random.value < WantEatRandomValue && isIdleTime()) {     // 놀거리가 생기고 중간에 뒹구는 시간이 있을 시
							GameInformation.SaleProduct product = GameInformation.SaleProduct.NONE;
							if(Guestype == GuestType.NORMAL) {
								product = MyComputer.SetRandomWantProduct(2);
							} else if(Guestype == GuestType.LIKE_EAT) {
								product = MyComputer.SetRandomWantProduct(6);
							}

							// NOODLE goes to the noodle list and any other product except NONE
							// goes to the beverage list.
							if(product != GameInformation.SaleProduct.NONE) {
								if(product == GameInformation.SaleProduct.NOODLE) {
									WaitingControl.NoodleWaitingList.Add(this);
								} else {
									WaitingControl.BeverageWaitingList.Add(this);
								}			
							}		
						}

						// About a 0.5% chance per tick of a computer sound.
						if(Random.value < 0.005f) {
							Play_ComputerAudio();
						}
					}

					break;
				// Lasts one tick: it plays the animation, returns to GAME, adds Sale_BevarageCost,
				// and clears WantProduct so a new order can be placed.
				case GuestState.EAT_BEVERAGE:       // 목표 세팅된 음식에 따라 애니메이션 설정, 음료수 또는 라면을 먹고 얼마의 돈을 계산할 지 설정
					PlayAni("EatWater");
					Guest_State = GuestState.GAME;
					GameInformation.AddOrMinusMoney(GameInformation.Sale_BevarageCost);
					if(Random.value < 0.3f) {
						opinion.AddGuestOpinion("손님 : 음료수가 정말 맛있어요!", 1);
					}
					MyComputer.WantProduct = GameInformation.SaleProduct.NONE;
					AudioControl.Play_DrinkingAudio();
					break;
				case GuestState.EAT_NOODLE:
					PlayAni("EatNoodle");
					Guest_State = GuestState.GAME;
					GameInformation.AddOrMinusMoney(GameInformation.Sale_NoodleCost);
					if(Random.value < 0.3f) {
						opinion.AddGuestOpinion("손님 : 라면이 정말 맛있어요!", 1);
					}
					MyComputer.WantProduct = GameInformation.SaleProduct.NONE;
					AudioControl.Play_EatAudio();
					break;
				case GuestState.GOING_CALCULATE:        // 정산하러 갈 때 이동 연출
					// On arrival the guest is snapped onto the slot and waits there.
					if(Vector3.Distance(transform.position, WaitLine.transform.position) < GameInformation.Object_Distance) {
						PlayAni("Waiting");
						nvAgent.Stop();
						transform.position = new Vector3(WaitLine.transform.position.x, WaitLine.transform.position.y, WaitLine.transform.position.z);
						// Slot 0 faces +90° yaw and every other slot faces 0°.
						if(WaitLine.LineNum == 0) {
							transform.rotation = Quaternion.Euler(0f, 90f, 0f);
						} else {
							transform.rotation = Quaternion.Euler(0f, 0f, 0f);
						}
						Guest_State = GuestState.WAITING_CALCULATE;	
					}
					
					break;
				case GuestState.WAITING_CALCULATE:      // 계산하는 장소까지 가면 대기 하는 연출
					// In the front slot, every 38 ticks (about 19 s) gives a 20% chance of a
					// complaint, and the counter resets either way.
					if(WaitLine.LineNum == 0) {
						WaitingTime++;
						if(WaitingTime >= 38) {
							if(Random.value > 0.8f) {
								WaitingTime = 0;
								opinion.AddGuestOpinion("손님 : 계산을 기다리는 시간이 너무 길어서 불만이에요.", -1);
							} else {
								WaitingTime = 0;
							}
						}
					}

					// Any slot other than the front moves up one place once slot LineNum − 1 is
					// free; it releases the old slot before claiming the new one.
					if(WaitLine.LineNum != 0) {        // 계산 대기열
						if(!WaitingControl.WaitingArray[WaitLine.LineNum - 1].IsUsing) {
							PlayAni("Move");
							WaitLine.SetNotUsing();
							WaitLine = WaitingControl.WaitingArray[WaitLine.LineNum - 1];
							WaitLine.SetUsing(this);
							nvAgent.SetDestination(WaitLine.transform.position);
							nvAgent.Resume();
							Guest_State = GuestState.GOING_CALCULATE;
						}
					}
					
					break;
				case GuestState.GOING_DOOR:     // 가게 떠나는 연출
					// Only guests that held a payment slot pay, at PlayTime × PerHour_GameCost.
					if(WaitLine != null) {
						GameInformation.AddOrMinusMoney(PlayTime * GameInformation.PerHour_GameCost);
						WaitLine.SetNotUsing();
					}
					Ani.Play("Move");
					
					nvAgent.SetDestination(Locationgroup.Door.transform.position);
					nvAgent.Resume();
					Guest_State = GuestState.DELETE;
					break;
				// The object is destroyed once the guest is within Object_Distance of the door.
				case GuestState.DELETE:
					if(Vector3.Distance(transform.position, Locationgroup.Door.transform.position) < GameInformation.Object_Distance) {
						Destroy(this.gameObject);
					}
					break;
			}	
			yield return new WaitForSeconds(0.5f);
		}
	}
	
    #region 컴퓨터에서 출력될 SFX
	/// <summary>
	/// Draws below 0.3 play the game-shot sound, 0.3–0.7 the keyboard sound, and above 0.7 the
	/// mouse sound.
	/// </summary>
	private void Play_ComputerAudio() {
		float audioRand = Random.value;

		if(0 <= audioRand && audioRand < 0.3f) {
			AudioControl.Play_GameShotClickAudio();
		} else if(0.3f <= audioRand && audioRand <= 0.7f) {
			AudioControl.Play_KeyboardClickAudio();
		} else {
			AudioControl.Play_MouseClickAudio();
		}
	}
	#endregion
}
