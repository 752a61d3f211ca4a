/*
 * People caches its own Animator and NavMeshAgent plus shared manager components found through
 * tagged scene objects; Staff extends it with a target guest and a carried product it can return
 * to stock.
 */
using UnityEngine;
using UnityEngine.AI;

public class Staff : People
{
    public Guest TarGetGuest;
    public GameInformation.SaleProduct HaveProduct;

    // 들고 있던 음료를 재고로 돌려놓음
    protected void ReturnBeverage()
    {
        // Adds one unit back to the matching stock counter; any other product value leaves stock
        // unchanged.
        if (HaveProduct == GameInformation.SaleProduct.COLA)
            GameInformation.AmountOfCola += 1;
        else if(HaveProduct == GameInformation.SaleProduct.FANTA)
            GameInformation.AmountOfFanta += 1;
        else if (HaveProduct == GameInformation.SaleProduct.SIDA)
            GameInformation.AmountOfSida += 1;
    }
}

public class People : MonoBehaviour
{
    protected NavMeshAgent nvAgent;
    protected Animator Ani;

    protected ComputerManager ComManager;
    protected LocationGroup Locationgroup;
    protected WaitingListController WaitingControl;

    protected Opinion opinion;
    protected AudioController AudioControl;

    protected GameSelectHelper selectHelper;

    /// <summary>
    /// Must run before the cached fields are used; if no object carries a looked-up tag, calling
    /// GetComponent on the null result throws.
    /// </summary>
    protected void Init()
    {
        Ani = GetComponent<Animator>();
        nvAgent = GetComponent<NavMeshAgent>();
        opinion = GameObject.FindGameObjectWithTag("_PANELGM").GetComponent<Opinion>();
        ComManager = GameObject.FindGameObjectWithTag("_GM").GetComponent<ComputerManager>();
        Locationgroup = GameObject.FindGameObjectWithTag("_GM").GetComponent<LocationGroup>();
        WaitingControl = GameObject.FindGameObjectWithTag("_GM").GetComponent<WaitingListController>();
        selectHelper = GameObject.FindGameObjectWithTag("_GM").GetComponent<GameSelectHelper>();
        AudioControl = GameObject.FindGameObjectWithTag("_AUDIO").GetComponent<AudioController>();
    }
}
