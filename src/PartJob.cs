/*
 * Runs a hired helper as an autonomous polling state machine: every 0.3 seconds it switches on
 * PartJob_State and picks its own work, giving priority to the counter when a guest waits and it
 * is free, then noodle requests, then drink requests. It shares the GameInformation machine flags,
 * stock counts and WaitingControl queues with the owner, so each request popped from a queue goes
 * to exactly one worker. Unlike the owner, it always returns to IDLE after one job so the priority
 * is re-evaluated. Hiring reactivates the object, and OnEnable restarts the loop; firing is only a
 * flag, acted on after the next wait, when any delivery in hand is completed or reversed and the
 * object deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

// 알바 클래스
public class PartJob : Staff
{
    /// <summary>
    /// Same states and meanings as the owner's enum, kept as a separate type.
    /// </summary>
    public enum PartJobState
    {
        IDLE,
        MOVING_COUNTER,
        MOVING_BEVERAGE,
        MOVING_NOODLEMACHINE,
        DELIVERY_NOODLE,
        DELIVERY_BEVERAGE,
        CALCULATING
    }

    // 알바생 번호
    public int AlbaNum;
    
    /// <summary>
    /// Stays 5000 until SetPerCost or SetPerCostAccordingMyStep replaces it; nothing in this class
    /// charges it.
    /// </summary>
    public int PerCost = 5000; // 1시간 수당
    /// <summary>
    /// Set by Employ and cleared by I_WANT_YOU_TO_BE_FIRED; the loop never reads it.
    /// </summary>
    public bool isEmploy; // 고용되었나?
    /// <summary>
    /// Read by the loop right after each 0.3 s wait, so firing is deferred until the current tick's
    /// work is done.
    /// </summary>
    public bool isWantFire; // 해고?
    /// <summary>
    /// Counts SetSpeed calls so SetSpeedAccordingMyStep can rebuild the agent speed from the step.
    /// </summary>
    public int SpeedUpgradeStep;
    
    /// <summary>
    /// Counts SetPerCost calls; SetPerCostAccordingMyStep maps it back to a wage.
    /// </summary>
    public int PerCostUpgradeStep;
    
    /// <summary>
    /// Reset to IDLE before deactivation, so every new activation starts the loop from IDLE.
    /// </summary>
    public PartJobState PartJob_State;

    /// <summary>
    /// Forwards to Init from the Staff base class.
    /// </summary>
    public void _Init()
    {
        Init();
    }

    // 고용될 때마다(다시 활성화될 때마다) 일을 시작함
    void OnEnable()
    {
        // Deactivation stops the running coroutine and reactivation calls OnEnable again, so each
        // activation starts a fresh loop.
        StartCoroutine(PartJobAction());
    }

    /// <summary>
    /// Each pass handles one state, then waits 0.3 s, then checks the fire flag; a state set during
    /// a pass acts on the next pass.
    /// </summary>
    IEnumerator PartJobAction()
    {
        while (true)
        {
            switch (PartJob_State)
            {
                case PartJobState.IDLE:
                    
                    // 계산이 필요한 손님있고 사용해도 되는 상태인가?
                    if (WaitingControl.IsExistCounterGuest() && !GameInformation.isUsingCalculateMachine)
                    {
                        // 그럼 계산하러 가자
                        PartJob_State = PartJobState.MOVING_COUNTER;
                        // The counter is chosen only when a counter guest exists and no one holds
                        // the counter, so two workers are not sent to one counter on the same
                        // tick.
                        nvAgent.SetDestination(Locationgroup.CalculateMachine.transform.position);
                        
                        Ani.Play("Moving");
                        Ani.SetBool("IsNothing",false);
                    }else if (WaitingControl.NoodleWaitingList.Count>0)
                    {
                        // 라면기계를 사용하는 사람이 있는 상태이면
                        PartJob_State = PartJobState.MOVING_NOODLEMACHINE;
                        // Noodle requests are served before drinks; a non-empty noodle queue
                        // always wins over the beverage queue.
                        nvAgent.SetDestination(Locationgroup.NoodleMachine.transform.position);
                        
                        Ani.Play("Moving");
                        Ani.SetBool("IsNothing",false);
                        
                    }else if (WaitingControl.BeverageWaitingList.Count>0)
                    {
                        // 음료기계를 사용하는 사람이 있는 상태이면
                        PartJob_State = PartJobState.MOVING_BEVERAGE;
                        nvAgent.SetDestination(Locationgroup.BevarageMachine.transform.position);
                        
                        Ani.Play("Moving");
                        Ani.SetBool("IsNothing",false);
                    }
                    else
                    {
                        // AlbaNum indexes AlbaWaiting, so each part-timer needs a number within
                        // that array's range to have a waiting spot.
                        if (Vector3.Distance(transform.position,Locationgroup.AlbaWaiting[AlbaNum].transform.position) > GameInformation.Object_Distance) // 원래 위치와 멀리 떨어져있으면
                        {
                            // The path is re-issued only when the destination changed, so the
                            // agent is not re-routed on every idle tick.
                            if (nvAgent.destination != Locationgroup.AlbaWaiting[AlbaNum].transform.position)
                            {
                                nvAgent.SetDestination(Locationgroup.AlbaWaiting[AlbaNum].transform.position);
                            }
                            Ani.Play("Moving");
                            Ani.SetBool("IsNothing",false);
                        }
                        else
                        {
                            Ani.Play("Nothing");
                            Ani.SetBool("IsNothing",true);
                        }
                    }
                    
                    // Resume runs on every IDLE tick, whatever branch ran above, undoing any Stop
                    // left by the previous job.
                    nvAgent.Resume();
                    break;
                // There is no cancel path while walking; the only checks happen on arrival.
                case PartJobState.MOVING_COUNTER:
                    
                    // 계산대에 도착했으면?
                    if (Vector3.Distance(transform.position, Locationgroup.CalculateMachine.transform.position) < GameInformation.Object_Distance)
                    {
                        // 계산대가 사용가능하면
                        if (!GameInformation.isUsingCalculateMachine)
                        {
                            // 사용 중일 때 다른 현재 사람에 대한 사용 불가
                            GameInformation.isUsingCalculateMachine = true;
                            // Claiming the counter flag first makes the owner and other
                            // part-timers see the counter as busy.
                            nvAgent.Stop();
                            
                            // 계산대 앞에서 적당히 회전하기
                            transform.position = new Vector3(Locationgroup.CalculateMachine.transform.position.x+2.5f, Locationgroup.CalculateMachine.transform.position.y,Locationgroup.CalculateMachine.transform.position.z);
                            // Stands 2.5 units along +x and faces -x, toward the counter, the same
                            // pose the owner uses.
                            transform.rotation = Quaternion.Euler(0, -90, 0);

                            PartJob_State = PartJobState.CALCULATING;
                            
                            Ani.Play("Nothing");
                            Ani.SetBool("IsNothing",true);
                        }
                        else
                        {
                            // If someone took the counter during the walk, the part-timer goes
                            // back to IDLE and chooses again next tick.
                            PartJob_State = PartJobState.IDLE;
                        }
                    }
                    break;
                // The part-timer keeps the counter only while IsExistCounterGuest is true; the
                // owner instead stays until its command is cleared.
                case PartJobState.CALCULATING:
                    // 가운데를 바라보고 있을 것임
                    transform.rotation = Quaternion.Euler(0, -90, 0);
                    
                    // 계산할 사람이 줄에 있으면
                    if (WaitingControl.IsExistCounterGuest())
                    {
                        // 혹시 첫번째 손님이 물건을 사간 사람이라면
                        if (WaitingControl.WaitingArray[0].WaitingGuest!=null)
                        {
                            if (WaitingControl.WaitingArray[0].WaitingGuest.Guest_State == Guest.GuestState.WAITING_CALCULATE)
                            {
                                // 10% 확률로 말하기
                                if (Random.value < 0.1f)
                                {
                                    // Random.value below 0.1 gives about a 10 percent chance; the
                                    // integer Random.Range(0,2) returns 0 or 1, so each remark
                                    // shows on about 5 percent of checkouts.
                                    int speak = Random.Range(0,2);
                           
                                    if (speak == 0)
                                    {
                                        opinion.AddGuestOpinion("알바생 : 근데 나는 언제 집에 가지?" , Opinion.OpinionType.HERO);
                                    }
                                    else if (speak == 1)
                                    {
                                        opinion.AddGuestOpinion("알바생 : 계산!계산!" , Opinion.OpinionType.HERO);
                                    }
                                }
                           
                                Ani.Play("Calculate");
                                Ani.SetBool("IsCalculating",true);
                                // GOING_DOOR takes the guest out of WAITING_CALCULATE so it is
                                // charged only once.
                                WaitingControl.WaitingArray[0].WaitingGuest.Guest_State = Guest.GuestState.GOING_DOOR;
                                // 계산 기계 사운드
                                AudioControl.Play_CalculateAudio();
                            }

                        }
                        else
                        {
                            Ani.Play("Nothing");
                            Ani.SetBool("IsCalculating",false);
                        }
                       
                    }
                    else
                    {
                        // 계산할 사람이 없으면 아이들로 상태 설정
                        Ani.SetBool("IsCalculating",false);
                        // Releasing the counter flag here is what lets the owner or another
                        // part-timer claim the counter again.
                        PartJob_State = PartJobState.IDLE;
                        GameInformation.isUsingCalculateMachine = false;
                    }
                    break;
                case PartJobState.MOVING_BEVERAGE:
                    // 음료 기계에 도착했으면?
                    if (Vector3.Distance(transform.position, Locationgroup.BevarageMachine.transform.position) < GameInformation.Object_Distance)
                    {
                        // Another worker may have emptied the queue during the walk, in which case
                        // the part-timer just re-plans from IDLE.
                        if (WaitingControl.BeverageWaitingList.Count==0)
                        {
                            PartJob_State = PartJobState.IDLE;
                        }
                        // 음료기계가 사용가능하면
                        else if (!GameInformation.isUsingBeverageMachine)
                        {
                            // The flag is raised here and lowered at the end of this block in the
                            // same tick; popping the head of the list is what gives each request
                            // to a single worker.
                            GameInformation.isUsingBeverageMachine = true;
                            nvAgent.Stop();
                            
                            // 첫번 양반에게
                            TarGetGuest = WaitingControl.BeverageWaitingList[0];
                            // 리스트에서 없앰
                            WaitingControl.BeverageWaitingList.RemoveAt(0);
                            // The drink is read from the guest's computer when the request is
                            // picked up.
                            HaveProduct = TarGetGuest.MyComputer.WantProduct;

                            // 사려는 제품이 콜라이면
                            if (HaveProduct == GameInformation.SaleProduct.COLA)
                            {
                                // 콜라가 1개 이상 재고가 있으면
                                if (GameInformation.AmountOfCola>0)
                                {
                                    // Stock leaves at pickup and comes back through ReturnBeverage
                                    // only on the failed-delivery paths.
                                    GameInformation.AmountOfCola--;
                                    GoBeverageDelivery();
                                }
                                else
                                {
                                    // 재고가 없으니 그냥 돌아감
                                    opinion.AddGuestOpinion("알바생 : 콜라가 부족해요!",Opinion.OpinionType.HERO);
                                    // When a drink is out of stock, the request mark is hidden and
                                    // the guest is not re-queued, so the order is dropped.
                                    if (TarGetGuest != null && TarGetGuest.MyComputer != null)
                                    {
                                        TarGetGuest.MyComputer.Cola_Mark.SetActive(false);
                                    }
                                    // Unlike the owner, no command has to be cleared; IDLE simply
                                    // looks for other work next tick.
                                    PartJob_State = PartJobState.IDLE;
                                }
                                
                            }else if (HaveProduct == GameInformation.SaleProduct.FANTA)
                            {
                                // 환타가 1개 이상 재고가 있으면
                                if (GameInformation.AmountOfFanta>0)
                                {
                                    GameInformation.AmountOfFanta--;
                                    GoBeverageDelivery();
                                }
                                else
                                {
                                    opinion.AddGuestOpinion("알바생 : 환타가 부족해요!",Opinion.OpinionType.HERO);
                                    // 재고가 없으니 그냥 돌아감
                                    if (TarGetGuest != null && TarGetGuest.MyComputer != null)
                                    {
                                        TarGetGuest.MyComputer.Fanta_Mark.SetActive(false);
                                    }
                                    PartJob_State = PartJobState.IDLE;
                                }
                            }
                            else if (HaveProduct == GameInformation.SaleProduct.SIDA)
                            {
                                // 사이다가 1개 이상 재고가 있으면
                                if (GameInformation.AmountOfSida>0)
                                {
                                    GameInformation.AmountOfSida--;
                                    GoBeverageDelivery();
                                }
                                else
                                {
                                    opinion.AddGuestOpinion("알바생 : 사이다가 부족해요!",Opinion.OpinionType.HERO);
                                    // 재고가 없으니 그냥 돌아감
                                    if (TarGetGuest != null && TarGetGuest.MyComputer != null)
                                    {
                                        TarGetGuest.MyComputer.Sida_Mark.SetActive(false);
                                    }
                                    PartJob_State = PartJobState.IDLE;
                                }
                            }

                            // By this point the state is either DELIVERY_BEVERAGE or IDLE, so
                            // nothing else needs the flag.
                            GameInformation.isUsingBeverageMachine = false;
                        }
                    }
                    break;
                // A null guest reference, which includes a destroyed Unity object, goes to the
                // second branch; otherwise the part-timer keeps walking until it is in range.
                case PartJobState.DELIVERY_BEVERAGE:
                    // 상대가 아직 손님일 때 + 도착했을 때
                    if (TarGetGuest != null && Vector3.Distance(transform.position, TarGetGuest.MyComputer.transform.position) < GameInformation.Object_Distance)
                    {
                        nvAgent.Stop();
                        // 손님 컴퓨터 앞에서 적당히 회전하기
                        transform.position = new Vector3(TarGetGuest.MyComputer.transform.position.x - 2.5f, TarGetGuest.MyComputer.transform.position.y,TarGetGuest.MyComputer.transform.position.z);
                        // Stands 2.5 units along -x from the computer and faces +x, toward it.
                        transform.rotation = Quaternion.Euler(0, 90, 0);
                        
                        // Only a guest still in GAME takes the drink and loses the matching mark;
                        // any other state hands the drink back through ReturnBeverage.
                        if (TarGetGuest.Guest_State == Guest.GuestState.GAME)
                        {
                            // 손님이 게임 중이면
                            TarGetGuest.Guest_State = Guest.GuestState.EAT_BEVERAGE;
                            if (HaveProduct == GameInformation.SaleProduct.COLA)
                            {
                                TarGetGuest.MyComputer.Cola_Mark.SetActive(false);
                            }else if(HaveProduct == GameInformation.SaleProduct.FANTA)
                            {
                                TarGetGuest.MyComputer.Fanta_Mark.SetActive(false);
                            }else if (HaveProduct == GameInformation.SaleProduct.SIDA)
                            {
                                TarGetGuest.MyComputer.Sida_Mark.SetActive(false);
                            }
                            
                        }
                        else
                        {
                            // 손님이 게임을 중지한 상태일때 다시 추가
                            ReturnBeverage();
                        }
                        
                        // Every delivery ends in IDLE instead of chaining, so the priority check
                        // runs again and a waiting counter guest can come before the remaining
                        // drink requests.
                        Ani.Play("Moving");
                        Ani.SetBool("IsDelivery",false);
                        HaveProduct = GameInformation.SaleProduct.NONE;
                        PartJob_State = PartJobState.IDLE;
                        
                    }
                    else if (TarGetGuest == null)
                    {
                        // 손님이 이미 가게를 떠났으면 재고를 돌려놓고 돌아감
                        ReturnBeverage();
                        // The drink goes back before HaveProduct is cleared, so the stock is
                        // restored.
                        Ani.SetBool("IsDelivery",false);
                        HaveProduct = GameInformation.SaleProduct.NONE;
                        PartJob_State = PartJobState.IDLE;
                    }
                    break;
                // Mirrors MOVING_BEVERAGE with the noodle queue, flag and stock.
                case PartJobState.MOVING_NOODLEMACHINE:
                    // 라면 기계에 도착했으면?
                    if (Vector3.Distance(transform.position, Locationgroup.NoodleMachine.transform.position) < GameInformation.Object_Distance)
                    {
                        // The queue may have been emptied by another worker during the walk.
                        if (WaitingControl.NoodleWaitingList.Count==0)
                        {
                            PartJob_State = PartJobState.IDLE;
                        }
                        // 라면기계가 사용가능하면
                        else if (!GameInformation.isUsingNoodleMachine)
                        {
                            GameInformation.isUsingNoodleMachine = true;
                            nvAgent.Stop();
                            
                            // 첫번 양반에게
                            TarGetGuest = WaitingControl.NoodleWaitingList[0];
                            // 리스트에서 없앰
                            WaitingControl.NoodleWaitingList.RemoveAt(0);
                            // Fixed to NOODLE because noodle requests carry no product choice.
                            HaveProduct = GameInformation.SaleProduct.NOODLE;

                            // 면이 있으면
                            if (GameInformation.AmountOfNoodle>0)
                            {
                                // Stock is taken at pickup; the failed-delivery paths below add
                                // one back.
                                GameInformation.AmountOfNoodle--;
                                // 라면 배달
                                PartJob_State=PartJobState.DELIVERY_NOODLE;
                                nvAgent.SetDestination(TarGetGuest.MyComputer.transform.position);
                                nvAgent.Resume();
                                Ani.Play("Delivery_Noodle");
                                Ani.SetBool("IsDelivery",true);
                            }
                            else
                            {
                                // With no noodles in stock, the request mark is hidden and the
                                // order is dropped, not re-queued.
                                opinion.AddGuestOpinion("알바생 : 라면이 부족해요!",Opinion.OpinionType.HERO);
                                // 재고가 없으니 그냥 돌아감
                                if (TarGetGuest != null && TarGetGuest.MyComputer != null)
                                {
                                    TarGetGuest.MyComputer.Noodle_Mark.SetActive(false);
                                }
                                PartJob_State = PartJobState.IDLE;
                            }

                            // Lowered within the same tick it was raised.
                            GameInformation.isUsingNoodleMachine = false;
                        }
                    }
                    break;
                case PartJobState.DELIVERY_NOODLE:
                    // 상대가 아직 손님일 때 + 도착했을 때
                    if (TarGetGuest != null && Vector3.Distance(transform.position, TarGetGuest.MyComputer.transform.position) < GameInformation.Object_Distance)
                    {
                        nvAgent.Stop();
                        // 손님 컴퓨터 앞에서 적당히 회전하기
                        transform.position = new Vector3(TarGetGuest.MyComputer.transform.position.x - 2.5f, TarGetGuest.MyComputer.transform.position.y,TarGetGuest.MyComputer.transform.position.z);

                        transform.rotation = Quaternion.Euler(0, 90, 0);
                        // A guest that left GAME does not eat, and the noodle returns to stock
                        // directly.
                        if (TarGetGuest.Guest_State == Guest.GuestState.GAME)
                        {
                            TarGetGuest.Guest_State = Guest.GuestState.EAT_NOODLE;
                            TarGetGuest.MyComputer.Noodle_Mark.SetActive(false);
                        }
                        else
                        {
                            // 게임을 중단해서 못먹을 때
                            GameInformation.AmountOfNoodle += 1;
                        }
                        
                        // As with drinks, the part-timer returns to IDLE after one noodle.
                        Ani.Play("Moving");
                        Ani.SetBool("IsDelivery",false);
                        HaveProduct = GameInformation.SaleProduct.NONE;
                        PartJob_State = PartJobState.IDLE;
                    }
                    else if (TarGetGuest == null)
                    {
                        // 손님이 이미 가게를 떠났으면 라면을 돌려놓고 돌아감
                        GameInformation.AmountOfNoodle += 1;
                        // The noodle was added back to stock above, before the state is reset.
                        Ani.SetBool("IsDelivery",false);
                        HaveProduct = GameInformation.SaleProduct.NONE;
                        PartJob_State = PartJobState.IDLE;
                    }
                    break;
            }

            // The fire check runs after the wait, so firing takes effect up to 0.3 s after
            // I_WANT_YOU_TO_BE_FIRED, and only once this pass's state work is complete.
            yield return new WaitForSeconds(0.3f);

            // 고용주가 퇴사 명령을 내림
            if (isWantFire)
            {
                // 뭐 하고 있다가 퇴사할지에 따라 코드를 다르게해줌
                // 혹시 계산 중이었다?
                if (PartJob_State == PartJobState.CALCULATING)
                {
                    // The counter must be released here, because a fired part-timer never reaches
                    // the CALCULATING exit that frees it.
                    Ani.SetBool("IsCalculating",false);
                    GameInformation.isUsingCalculateMachine = false;
                }else if (PartJob_State == PartJobState.DELIVERY_BEVERAGE)
                {
                    // 혹시 음료 배달 중이었다? 그럼 다시 재고를 반환해야함.
                    // 손님이 아직 게임 중인지 체크
                    if (TarGetGuest.Guest_State == Guest.GuestState.GAME)
                    {
                        // A delivery in hand is settled at once: a guest still in GAME gets the
                        // drink without the walk, and otherwise it is returned. The MOVING_ states
                        // need no cleanup, because their machine flags are lowered within the tick
                        // that raised them.
                        TarGetGuest.Guest_State = Guest.GuestState.EAT_BEVERAGE;
                        // 게임 중이었다면 자동 제거
                        if (HaveProduct == GameInformation.SaleProduct.COLA)
                        {
                            TarGetGuest.MyComputer.Cola_Mark.SetActive(false);
                        }else if(HaveProduct == GameInformation.SaleProduct.FANTA)
                        {
                            TarGetGuest.MyComputer.Fanta_Mark.SetActive(false);
                        }else if (HaveProduct == GameInformation.SaleProduct.SIDA)
                        {
                            TarGetGuest.MyComputer.Sida_Mark.SetActive(false);
                        }
                    }
                    else
                    {
                        // 손님이 게임을 중지한 상태일때 다시 추가
                        ReturnBeverage();
                    }
                    
                    Ani.SetBool("IsDelivery",false);
                    HaveProduct = GameInformation.SaleProduct.NONE;
                }else if (PartJob_State == PartJobState.DELIVERY_NOODLE)
                {
                    // 혹시 라면 배달 중이었다? 그럼 다시 재고를 반환해야함.
                    // 손님이 아직 게임 중인지 체크
                    if (TarGetGuest.Guest_State == Guest.GuestState.GAME)
                    {
                        // Same settlement for noodles; a guest no longer in GAME means the noodle
                        // goes back into stock.
                        TarGetGuest.Guest_State = Guest.GuestState.EAT_NOODLE;
                        TarGetGuest.MyComputer.Noodle_Mark.SetActive(false);
                    }
                    else
                    {
                        // 게임을 중단해서 못먹을 때
                        GameInformation.AmountOfNoodle += 1;
                    }
                    
                    Ani.SetBool("IsDelivery",false);
                    HaveProduct = GameInformation.SaleProduct.NONE;
                }
                
                PartJob_State = PartJobState.IDLE; // 아이들로 설정한 후 퇴사!
                // Deactivating stops this coroutine, so the loop ends here; Employ reactivates the
                // object and OnEnable starts a new loop.
                gameObject.SetActive(false);
            }
        }
    }

    #region 알바생 고용/해고

    /// <summary>
    /// The fire flag is cleared before activation so the new loop is not fired right away. On a
    /// part-timer that is still active, this cancels a pending firing without a second loop,
    /// because OnEnable only runs on activation.
    /// </summary>
    public void Employ()
    {
        isWantFire = false;
        isEmploy = true;
        
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Only flags the part-timer; the loop finishes its current tick, settles any delivery, and
    /// deactivates the object itself.
    /// </summary>
    public void I_WANT_YOU_TO_BE_FIRED()
    {
        isEmploy = false;
        
        isWantFire = true;
        
    }

    #endregion

    #region 업그레이드

    /// <summary>
    /// Each call raises the step and applies the given wage directly, without consulting the step
    /// table.
    /// </summary>
    public void SetPerCost(int _Cost)
    {
        PerCostUpgradeStep++;
        PerCost = _Cost;
    }
    
    /// <summary>
    /// Step 0 or below keeps the current wage; steps 1 and 2 take the first and second upgrade
    /// wages, and any step of 3 or more takes the third.
    /// </summary>
    public void SetPerCostAccordingMyStep()
    {
        if (PerCostUpgradeStep == 1)
        {
            PerCost = GameInformation.PartJob_FirstUpgarde_PerTimeCost;
        }else if (PerCostUpgradeStep == 2)
        {
            PerCost = GameInformation.PartJob_SecondUpgarde_PerTimeCost;
        }
        else if (PerCostUpgradeStep >= 3)
        {
            PerCost = GameInformation.PartJob_ThirdUpgarde_PerTimeCost;
        }
    }

    /// <summary>
    /// Raises the step and sets the speed directly, like SetPerCost does for the wage.
    /// </summary>
    public void SetSpeed(float _Speed)
    {
        SpeedUpgradeStep++;
        nvAgent.speed = _Speed;
    }
    
    /// <summary>
    /// Same step mapping as the wage: 0 leaves the speed alone, and 3 or more uses the third
    /// upgrade speed.
    /// </summary>
    public void SetSpeedAccordingMyStep()
    {
        if (SpeedUpgradeStep == 1)
        {
            nvAgent.speed = GameInformation.PartJob_FirstUpgrade_Speed;
        }
        else if(SpeedUpgradeStep == 2)
        {
            nvAgent.speed = GameInformation.PartJob_SecondUpgrade_Speed;
        }
        else if (SpeedUpgradeStep >= 3)
        {
            nvAgent.speed = GameInformation.PartJob_ThirdUpgrade_Speed;
        }
    }

    #endregion
    

    /// <summary>
    /// Needs a non-null TarGetGuest with a MyComputer, which the three drink branches have just
    /// taken from the queue.
    /// </summary>
    private void GoBeverageDelivery()
    {
        PartJob_State=PartJobState.DELIVERY_BEVERAGE;
        nvAgent.SetDestination(TarGetGuest.MyComputer.transform.position);
        nvAgent.Resume();
        Ani.Play("Delivery_beverage");
        Ani.SetBool("IsDelivery",true);
    }

}
