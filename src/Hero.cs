/*
 * Runs the owner's worker as a polling state machine: a coroutine wakes every 0.3 seconds,
 * switches on Hero_State, and moves the NavMeshAgent between the waiting spot, the counter, the
 * noodle and beverage machines and guests' computers. The player steers it only through
 * Hero_Calculate, Hero_GiveNoodle and Hero_GiveBeverage, which set one of three command flags that
 * the IDLE state turns into a trip. On the way it claims shared GameInformation machine flags,
 * pops guests off the WaitingControl queues, decrements stock and rewrites guest states. Hero_IDlE
 * is the common exit: it clears every command, frees the counter if held and lets the agent walk
 * home.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

// 영웅 클래스입니다
public class Hero : Staff
{
    // 영웅 상태
    public enum HeroState
    {
        /// <summary>
        /// IDLE covers both walking back to HeroWaiting and standing there; each MOVING_ state
        /// lasts until the hero is within Object_Distance of its machine.
        /// </summary>
        IDLE,
        MOVING_COUNTER,
        MOVING_BEVERAGE,
        MOVING_NOODLEMACHINE,
        DELIVERY_NOODLE,
        DELIVERY_BEVERAGE,
        CALCULATING
    }

    /// <summary>
    /// After any command method at most one of these is true. The coroutine reads them every tick,
    /// and clearing the current one sends a hero in a MOVING_ or CALCULATING state back to IDLE.
    /// The DELIVERY_ states never read them, so a delivery in progress always finishes first.
    /// </summary>
    private bool isCommandCalculate;
    private bool isCommandBeverage;
    private bool isCommandNoodle;

    /// <summary>
    /// Counts SetSpeed calls so SetSpeedAccordingMyStep can later rebuild the agent speed from the
    /// step alone.
    /// </summary>
    public int SpeedUpgradeStep;
    
    /// <summary>
    /// Read by the coroutine every tick; Hero_IDlE and the coroutine are the only shown writers.
    /// </summary>
    public HeroState Hero_State;
    // Start is called before the first frame update
    void Start()
    {
        // Started from Start rather than OnEnable, so it runs once; Unity stops coroutines when
        // the object is deactivated and does not call Start again.
        StartCoroutine(HeroAction());
    }
    
    /// <summary>
    /// Any command still set is dropped, so after this the player has to issue a new command before
    /// the hero works again.
    /// </summary>
    public void Hero_IDlE()
    {
        isCommandCalculate = false;
        isCommandBeverage = false;
        isCommandNoodle = false;
        
        // 계산 중이었다면 계산대를 비워줌
        if (Hero_State == HeroState.CALCULATING)
        {
            GameInformation.isUsingCalculateMachine = false;
            Ani.SetBool("IsCalculating",false);
        }
        // The state is overwritten only after the CALCULATING check above; in the other order the
        // counter would stay flagged as in use with nobody at it.
        Hero_State = HeroState.IDLE;

        // 원래 위치인 대기위치로 이동
        nvAgent.Resume();
    }

    /// <summary>
    /// Switching jobs goes through IDLE: a hero walking to another machine sees its own flag false,
    /// returns to IDLE, and picks up the calculate flag on a later tick.
    /// </summary>
    public void Hero_Calculate()
    {
        isCommandCalculate = true;
        isCommandBeverage = false;
        isCommandNoodle = false;
    }
    
    /// <summary>
    /// Same pattern as Hero_Calculate; the noodle flag also keeps the hero chaining noodle
    /// deliveries while requests remain.
    /// </summary>
    public void Hero_GiveNoodle()
    {
        isCommandCalculate = false;
        isCommandBeverage = false;
        isCommandNoodle = true;
    }
    
    /// <summary>
    /// Same pattern for drinks; the flag stays set across chained beverage deliveries.
    /// </summary>
    public void Hero_GiveBeverage()
    {
        isCommandCalculate = false;
        isCommandBeverage = true;
        isCommandNoodle = false;
    }

    public void _Init()
    {
        Init();
    }

    #region 업그레이드

    /// <summary>
    /// Each call raises the step by one and applies the given speed directly, without checking it
    /// against the step table.
    /// </summary>
    public void SetSpeed(float _Speed)
    {
        SpeedUpgradeStep++;
        nvAgent.speed = _Speed;
    }

    /// <summary>
    /// Step 0 or below leaves the agent speed untouched; step 1 gives 4.8, step 2 gives 5.2, and
    /// any step of 3 or more gives 5.6, so step 5 also yields 5.6.
    /// </summary>
    public void SetSpeedAccordingMyStep()
    {
        if (SpeedUpgradeStep == 1)
        {
            nvAgent.speed = 4.8f;
        }
        else if(SpeedUpgradeStep == 2)
        {
            nvAgent.speed = 5.2f;
        }
        else if (SpeedUpgradeStep >= 3)
        {
            nvAgent.speed = 5.6f;
        }
    }

    #endregion

    #region 영웅 행동

    /// <summary>
    /// Each pass handles one state and then waits 0.3 s, so a state set during a tick acts on the
    /// next tick at the earliest, and arrival is tested with Object_Distance as a tolerance rather
    /// than exact positions.
    /// </summary>
    IEnumerator HeroAction()
    {
        while (true)
        {
            switch (Hero_State)
            {
                case HeroState.IDLE:
                    // 현재 가만히 있는 상태이면
                    if (Vector3.Distance(transform.position,Locationgroup.HeroWaiting.transform.position) > GameInformation.Object_Distance) // 원래 위치와 멀리 떨어져있으면
                    {
                        // The path is re-issued only when the destination differs, so the agent is
                        // not re-routed on every tick while walking home.
                        if (nvAgent.destination != Locationgroup.HeroWaiting.transform.position)
                        {
                            nvAgent.SetDestination(Locationgroup.HeroWaiting.transform.position);
                        }
                        Ani.Play("Moving");
                        Ani.SetBool("IsNothing",false);
                    }
                    else
                    {
                        Ani.Play("Nothing");
                        Ani.SetBool("IsNothing",true);
                    }
                    
                    // The commands are checked after the walk-home step in the same tick, so a
                    // command overrides the walk home at once; the first true flag in the order
                    // calculate, beverage, noodle wins.
                    if (isCommandCalculate)
                    {
                        Hero_State = HeroState.MOVING_COUNTER;
                        nvAgent.SetDestination(Locationgroup.CalculateMachine.transform.position);
                        
                        Ani.Play("Moving");
                        Ani.SetBool("IsNothing",false);
                    }
                    else if (isCommandBeverage)
                    {
                        Hero_State = HeroState.MOVING_BEVERAGE;
                        nvAgent.SetDestination(Locationgroup.BevarageMachine.transform.position);
                        
                        Ani.Play("Moving");
                        Ani.SetBool("IsNothing",false);
                    }
                    else if (isCommandNoodle)
                    {
                        Hero_State = HeroState.MOVING_NOODLEMACHINE;
                        nvAgent.SetDestination(Locationgroup.NoodleMachine.transform.position);
                        
                        Ani.Play("Moving");
                        Ani.SetBool("IsNothing",false);
                    }
                    break;
                case HeroState.MOVING_COUNTER:
                    // Cancelling before arrival needs no cleanup here because the counter flag is
                    // only claimed on arrival.
                    if (!isCommandCalculate)
                    {
                        // 커맨드가 false가 되면
                        // 다시 움직이기
                        nvAgent.Resume();
                        Hero_State=HeroState.IDLE;
                    }
                    // 계산대에 도착했으면?
                    else if (Vector3.Distance(transform.position, Locationgroup.CalculateMachine.transform.position) < GameInformation.Object_Distance)
                    {
                        // 계산대가 사용가능하면
                        if (!GameInformation.isUsingCalculateMachine)
                        {
                            // The shared counter flag is claimed before anything else so a
                            // part-timer sees the counter as busy; if it is already taken,
                            // Hero_IDlE gives up and also clears the calculate command.
                            GameInformation.isUsingCalculateMachine = true;
                            nvAgent.Stop();
                            // 계산대 앞에서 적당히 회전하기
                            transform.rotation = Quaternion.Euler(0, -90, 0);
                            // Snaps 2.5 units along +x from the counter; the -90 degree yaw faces
                            // -x, back toward the counter.
                            transform.position = new Vector3(Locationgroup.CalculateMachine.transform.position.x+2.5f, Locationgroup.CalculateMachine.transform.position.y, Locationgroup.CalculateMachine.transform.position.z);
                            Ani.SetBool("IsNothing",true);
                        
                            Hero_State = HeroState.CALCULATING;
                        }
                        else
                        {
                            Hero_IDlE();
                        }
                        
                    }
                    break;
                case HeroState.CALCULATING:
                    // This is the only way out of CALCULATING, so the counter stays claimed for as
                    // long as the calculate command is set, even with nobody in line.
                    if (!isCommandCalculate)
                    {
                        // 커맨드가 false가 되면
                        // 다시 움직이기
                        GameInformation.isUsingCalculateMachine = false;
                        Ani.SetBool("IsCalculating",false);
                        Hero_State=HeroState.IDLE;
                        nvAgent.Resume();
                    }
                    else
                    {
                        // 가운데를 바라보고 있을 것임
                        transform.rotation = Quaternion.Euler(0, -90, 0);
                    
                        // 혹시 첫번째 손님이 물건을 사간 사람이라면
                        if (WaitingControl.WaitingArray[0].WaitingGuest!=null)
                        {
                            // Only the guest in slot 0 is charged, and only in WAITING_CALCULATE;
                            // switching it to GOING_DOOR keeps the same guest from being charged
                            // again on the next tick.
                            if (WaitingControl.WaitingArray[0].WaitingGuest.Guest_State == Guest.GuestState.WAITING_CALCULATE)
                            {
                                Ani.Play("Calculate");
                                Ani.SetBool("IsCalculating",true);
                            
                                // 계산을 해주겠어요
                                WaitingControl.WaitingArray[0].WaitingGuest.Guest_State = Guest.GuestState.GOING_DOOR;
                                
                                // 계산 기계 사운드
                                AudioControl.Play_CalculateAudio();
                            }

                            
                        }
                        else
                        {
                            // An empty front slot just resets the animation; the hero keeps the
                            // counter while the command is set.
                            Ani.Play("Nothing");
                            Ani.SetBool("IsCalculating",false);
                        }
                        
                        
                    }
                    break;
                case HeroState.MOVING_BEVERAGE:

                    // Cancelling here needs no cleanup because the machine flag and queue are only
                    // touched on arrival.
                    if (!isCommandBeverage)
                    {
                        // 커맨드가 false가 되면
                        // 다시 움직이기
                        
                        nvAgent.Resume();
                        Hero_State=HeroState.IDLE;
                    }
                    // 음료기계에 도착했으면?
                    else if (Vector3.Distance(transform.position, Locationgroup.BevarageMachine.transform.position) < GameInformation.Object_Distance)
                    {
                        // 기다리는 사람의 리스트가 0이라면 대기 배치 
                        if (WaitingControl.BeverageWaitingList.Count==0)
                        {
                            // The queue can empty while the hero walks, for example when a
                            // part-timer takes the last request; Hero_IDlE also drops the beverage
                            // command.
                            Hero_IDlE();
                        }
                        // 음료기계가 사용가능하면
                        else if (!GameInformation.isUsingBeverageMachine)
                        {
                            // The flag is raised here and lowered at the end of this block within
                            // the same tick. Taking the head of the list and removing it hands
                            // each queued request to one staff member.
                            GameInformation.isUsingBeverageMachine = true;
                            nvAgent.Stop();

                            TarGetGuest = WaitingControl.BeverageWaitingList[0];
                            
                            WaitingControl.BeverageWaitingList.RemoveAt(0);
                            
                            // The drink comes from the guest's computer at the moment of pickup,
                            // not from any earlier order.
                            HaveProduct = TarGetGuest.MyComputer.WantProduct;

                            // 사려는 제품이 콜라이면
                            if (HaveProduct == GameInformation.SaleProduct.COLA)
                            {
                                // 콜라가 1개 이상 재고가 있으면
                                if (GameInformation.AmountOfCola>0)
                                {
                                    // Stock is taken when the delivery starts, so the count
                                    // already excludes the drink being carried; the
                                    // DELIVERY_BEVERAGE branches call ReturnBeverage when it isn't
                                    // drunk.
                                    GameInformation.AmountOfCola--;
                                    GoBeverageDelivery();
                                }
                                else
                                {
                                    // When the drink is out of stock, the guest's request mark is
                                    // hidden and the guest is not re-queued, so the request is
                                    // dropped rather than retried.
                                    opinion.AddGuestOpinion("사장 : 콜라가 부족하네?",Opinion.OpinionType.HERO);
                                    // 재고가 없으니 그냥 돌아감
                                    if (TarGetGuest != null && TarGetGuest.MyComputer != null)
                                    {
                                        TarGetGuest.MyComputer.Cola_Mark.SetActive(false);
                                    }
                                    Hero_IDlE();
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
                                    opinion.AddGuestOpinion("사장 : 환타가 부족하네?",Opinion.OpinionType.HERO);
                                    // 재고가 없으니 그냥 돌아감
                                    if (TarGetGuest != null && TarGetGuest.MyComputer != null)
                                    {
                                        TarGetGuest.MyComputer.Fanta_Mark.SetActive(false);
                                    }
                                    Hero_IDlE();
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
                                    opinion.AddGuestOpinion("사장 : 사이다가 부족하네?",Opinion.OpinionType.HERO);
                                    // 재고가 없으니 그냥 돌아감
                                    if (TarGetGuest != null && TarGetGuest.MyComputer != null)
                                    {
                                        TarGetGuest.MyComputer.Sida_Mark.SetActive(false);
                                    }
                                    Hero_IDlE();
                                }
                            }

                            GameInformation.isUsingBeverageMachine = false;
                        }
                    }
                    break;
                // A guest reference that is null, which includes a destroyed Unity object, goes to
                // the second branch; while the guest still exists and the hero is out of range,
                // nothing happens and the agent keeps walking.
                case HeroState.DELIVERY_BEVERAGE:
                    // 상대가 아직 손님일 때 + 도착했을 때
                    if (TarGetGuest != null && Vector3.Distance(transform.position, TarGetGuest.MyComputer.transform.position) < GameInformation.Object_Distance)
                    {
                        nvAgent.Stop();
                        // 손님 컴퓨터 앞에서 적당히 회전하기
                       transform.position = new Vector3(TarGetGuest.MyComputer.transform.position.x - 2.5f, TarGetGuest.MyComputer.transform.position.y,TarGetGuest.MyComputer.transform.position.z);
                        
                       // The hero stands 2.5 units along -x from the computer, and a 90 degree yaw
                       // faces +x, toward it.
                       transform.rotation = Quaternion.Euler(0, 90, 0);
                       // Only a guest still in GAME takes the drink and loses the matching request
                       // mark; in any other state the drink goes back through ReturnBeverage.
                       if (TarGetGuest.Guest_State == Guest.GuestState.GAME)
                       {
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

                       // 기다리는 사람이 있으면 바로 다음으로 이동
                       if (WaitingControl.BeverageWaitingList.Count == 0)
                       {
                           // While requests remain, a finished delivery chains straight back to
                           // the machine with the beverage command still set; if the command was
                           // cleared meanwhile, the next MOVING_BEVERAGE tick drops to IDLE.
                           Hero_IDlE();
                       }
                       else
                       {
                           Hero_State = HeroState.MOVING_BEVERAGE;
                           nvAgent.SetDestination(Locationgroup.BevarageMachine.transform.position);
                           nvAgent.Resume();
                           
                           HaveProduct = GameInformation.SaleProduct.NONE;
                           Ani.Play("Moving");
                           Ani.SetBool("IsDelivery",false);
                       }
                       
                    }
                    else if (TarGetGuest == null)
                    {
                        // 손님이 이미 가게를 떠났으면 재고를 돌려놓고 돌아감
                        ReturnBeverage();
                        // The carried drink is handed back before the product is cleared, and the
                        // hero then idles with the command dropped.
                        HaveProduct = GameInformation.SaleProduct.NONE;
                        Ani.SetBool("IsDelivery",false);
                        Hero_IDlE();
                    }
                    break;
                // Mirrors MOVING_BEVERAGE with the noodle queue, machine flag and stock.
                case HeroState.MOVING_NOODLEMACHINE:
                    if (!isCommandNoodle)
                    {
                        // 커맨드가 false가 되면
                        // 다시 움직이기
                        Hero_State=HeroState.IDLE;
                        nvAgent.Resume();
                    }
                    // 라면기계에 도착했으면?
                    else if (Vector3.Distance(transform.position, Locationgroup.NoodleMachine.transform.position) < GameInformation.Object_Distance)
                    {
                        // 기다리는 사람의 리스트가 0이라면 대기 배치 
                        if (WaitingControl.NoodleWaitingList.Count==0)
                        {
                            Hero_IDlE();
                        }
                        // 라면기계가 사용가능하면
                        else if (!GameInformation.isUsingNoodleMachine)
                        {
                            GameInformation.isUsingNoodleMachine = true;
                            nvAgent.Stop();

                            TarGetGuest = WaitingControl.NoodleWaitingList[0];
                            
                            WaitingControl.NoodleWaitingList.RemoveAt(0);
                            
                            // The product is fixed to NOODLE because the noodle queue carries no
                            // choice.
                            HaveProduct = GameInformation.SaleProduct.NOODLE;

                            // 면이 있으면
                            if (GameInformation.AmountOfNoodle>0)
                            {
                                // As with drinks, stock is taken at pickup and added back on the
                                // failed-delivery paths below.
                                GameInformation.AmountOfNoodle--;
                                // 라면 배달
                                Hero_State=HeroState.DELIVERY_NOODLE;
                                nvAgent.SetDestination(TarGetGuest.MyComputer.transform.position);
                                nvAgent.Resume();
                                Ani.Play("Delivery_Noodle");
                                Ani.SetBool("IsDelivery",true);
                            }
                            else
                            {
                                // With no noodles in stock, the guest's noodle mark is hidden and
                                // the request is dropped.
                                opinion.AddGuestOpinion("사장 : 라면이 부족하네?",Opinion.OpinionType.HERO);
                                // 재고가 없으니 그냥 돌아감
                                if (TarGetGuest != null && TarGetGuest.MyComputer != null)
                                {
                                    TarGetGuest.MyComputer.Noodle_Mark.SetActive(false);
                                }
                                Hero_IDlE();
                            }

                            GameInformation.isUsingNoodleMachine = false;
                        }
                    }
                    break;
                case HeroState.DELIVERY_NOODLE:
                    // 상대가 아직 손님일 때 + 도착했을 때
                    if (TarGetGuest != null && Vector3.Distance(transform.position, TarGetGuest.MyComputer.transform.position) < GameInformation.Object_Distance)
                    {
                        // Random.value lies in [0,1], so about one arrival in five posts a remark;
                        // the integer Random.Range(0,3) excludes 3 and gives 0, 1 or 2 with equal
                        // odds, so each line appears on roughly 1 in 15 arrivals.
                        if (Random.value < 0.2f)
                        {
                            // 가끔씩 사장님 혼잣말
                            int speak = Random.Range(0,3);
                            if (speak==0)
                            {
                                opinion.AddGuestOpinion("사장 : 라면이 이득이 많이 남아서 좋아요." , Opinion.OpinionType.HERO);
                            }else if (speak==1)
                            {
                                opinion.AddGuestOpinion("사장 : 가끔 내가 라면이 먹고 싶어요." , Opinion.OpinionType.HERO);
                            }
                            else if (speak==2)
                            {
                                opinion.AddGuestOpinion("사장 : 아 귀찮아~" , Opinion.OpinionType.HERO);
                            }
                            
                        }
                        nvAgent.Stop();
                        // 손님 컴퓨터 앞에서 적당히 회전하기
                        transform.position = new Vector3(TarGetGuest.MyComputer.transform.position.x - 2.5f, TarGetGuest.MyComputer.transform.position.y,TarGetGuest.MyComputer.transform.position.z);

                        transform.rotation = Quaternion.Euler(0, 90, 0);
                        // A guest no longer in GAME does not eat, and the noodle goes straight
                        // back into stock below instead of through ReturnBeverage.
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

                        // 기다리는 사람이 있으면 바로 다음으로 이동
                        if (WaitingControl.NoodleWaitingList.Count == 0)
                        {
                            Hero_IDlE();
                        }
                        else
                        {
                            // Chaining keeps the noodle command set; HaveProduct is cleared only
                            // on this path, because Hero_IDlE leaves it alone.
                            Hero_State = HeroState.MOVING_NOODLEMACHINE;
                            nvAgent.SetDestination(Locationgroup.NoodleMachine.transform.position);
                            nvAgent.Resume();
                            
                            HaveProduct = GameInformation.SaleProduct.NONE;
                            Ani.Play("Moving");
                            Ani.SetBool("IsDelivery",false);
                        }
                    }
                    else if (TarGetGuest == null)
                    {
                        // 손님이 이미 가게를 떠났으면 라면을 돌려놓고 돌아감
                        GameInformation.AmountOfNoodle += 1;
                        // Stock is restored before going idle so the noodle taken at pickup is not
                        // lost.
                        HaveProduct = GameInformation.SaleProduct.NONE;
                        Ani.SetBool("IsDelivery",false);
                        Hero_IDlE();
                    }
                    break;
                default:
                    break;
            }

            // The wait comes at the end of the loop, so the first pass runs in the same frame as
            // Start.
            yield return new WaitForSeconds(0.3f);
        }
    }

    /// <summary>
    /// Shared by the three drink branches; callers have just taken TarGetGuest from the queue, and
    /// it needs both that guest and its MyComputer to be non-null.
    /// </summary>
    private void GoBeverageDelivery()
    {
        Hero_State=HeroState.DELIVERY_BEVERAGE;
        nvAgent.SetDestination(TarGetGuest.MyComputer.transform.position);
        nvAgent.Resume();
        Ani.Play("Delivery_beverage");
        Ani.SetBool("IsDelivery",true);
    }

    #endregion
}
