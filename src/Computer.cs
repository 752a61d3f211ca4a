/*
 * Models one PC seat: its CPU, graphics and RAM tiers, the snack or drink its guest wants, and the
 * game on its screen. Start looks up the sprite and game helpers on the object tagged _GM and
 * starts a coroutine that redraws the screen once a second while the screen is active. SetNotUsing
 * undoes both SetUsing and GameScreenOn: it hides the screen, resets the order count, clears the
 * wanted product and hides all four order marks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SaleProduct = GameInformation.SaleProduct;
using CPU = GameInformation.CPU;
using GRAPHIC = GameInformation.GRAPHIC;
using RAM = GameInformation.RAM;
using GAME = GameInformation.GameType;


public class Computer : Product
{
    public SpriteRenderer ComputerScreen;

    public int PCNum;
    public int OrderQuantity = 0;

    public bool isExpand;

    public GameObject Noodle_Mark;
    public GameObject Cola_Mark;
    public GameObject Fanta_Mark;
    public GameObject Sida_Mark;

    public CPU com_CPU = CPU.I3_3000;
    public GRAPHIC com_GRAPHIC = GRAPHIC.GTX750;
    public RAM com_RAM = RAM.MB1024;

    public SaleProduct WantProduct = SaleProduct.NONE;
    public GAME MyGame = GAME.NONE;
    public Guest guest;

    private GameSpriteGroup GameSpritegroup;
    private GameSelectHelper GameSelecthelper;

    void Start()
    {
        GameSpritegroup = GameObject.FindGameObjectWithTag("_GM").GetComponent<GameSpriteGroup>();
        GameSelecthelper = GameObject.FindGameObjectWithTag("_GM").GetComponent<GameSelectHelper>();
        StartCoroutine(ChangeGameScreen());
    }

    /// <summary>
    /// Loops for as long as the coroutine runs. Because activeSelf is checked on every tick, a
    /// screen hidden by GameScreenOff stops changing until GameScreenOn shows it again.
    /// </summary>
    IEnumerator ChangeGameScreen()
    {
        while (true)
        {
            if (ComputerScreen.gameObject.activeSelf == true)
            {
                // MyGame is whatever GameScreenOn last picked, and NONE before the first call.
                ComputerScreen.sprite = GameSpritegroup.GetRandomSprite(MyGame);
            }

            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Returns NONE and changes nothing if an order is still pending or OrderQuantity has reached
    /// _OrderQuantityMax. Otherwise it counts one more order, shows the matching mark and records
    /// it. Example: with a max of 2 and OrderQuantity 2, the result is NONE even when WantProduct
    /// is NONE.
    /// </summary>
    public SaleProduct SetRandomWantProduct(int _OrderQuantityMax)
    {
        if (OrderQuantity < _OrderQuantityMax)
        {
            if (WantProduct == SaleProduct.NONE)
            {
                OrderQuantity++;
                // The integer form of Random.Range leaves out its upper bound, so this yields 0 to
                // 3, one value per product.
                int randomProductNum = Random.Range(0, 4);

                if (randomProductNum == 0)
                {
                    Cola_Mark.SetActive(true);
                    WantProduct = SaleProduct.COLA;
                    return SaleProduct.COLA;
                }
                else if (randomProductNum == 1)
                {
                    Fanta_Mark.SetActive(true);
                    WantProduct = SaleProduct.FANTA;
                    return SaleProduct.FANTA;
                }
                else if (randomProductNum == 2)
                {
                    Noodle_Mark.SetActive(true);
                    WantProduct = SaleProduct.NOODLE;
                    return SaleProduct.NOODLE;
                }
                else if (randomProductNum == 3)
                {
                    Sida_Mark.SetActive(true);
                    WantProduct = SaleProduct.SIDA;
                    return SaleProduct.SIDA;
                }
            }
        }

        return SaleProduct.NONE;
    }

    /// <summary>
    /// Scores the hardware: each part adds 0, 10 or 20 by tier, so the result runs from 0 to 60.
    /// Example: I5_3000, GTX980 and MB1024 give 10 + 20 + 0 = 30.
    /// </summary>
    public int CalculateComputerValue()
    {
        int ComValue = 0;
        if(com_CPU == CPU.I5_3000)
        {
            ComValue += 10;
        }else if (com_CPU == CPU.I7_3000)
        {
            ComValue += 20;
        }

        if (com_GRAPHIC == GRAPHIC.GTX960)
        {
            ComValue += 10;
        }
        else if (com_GRAPHIC == GRAPHIC.GTX980)
        {
            ComValue += 20;
        }

        if (com_RAM == RAM.MB2048)
        {
            ComValue += 10;
        }
        else if (com_RAM == RAM.MB4096)
        {
            ComValue += 20;
        }

        return ComValue;
    }

    public void SetUsing()
    {
        IsUsing = true;
    }
    /// <summary>
    /// MyGame is not cleared here and keeps its last value until the next GameScreenOn.
    /// </summary>
    public void SetNotUsing()
    {
        GameScreenOff();
        OrderQuantity = 0;
        IsUsing = false;
        WantProduct = SaleProduct.NONE;
        Noodle_Mark.SetActive(false);
        Cola_Mark.SetActive(false);
        Fanta_Mark.SetActive(false);
        Sida_Mark.SetActive(false);
    }

    public void GameScreenOn()
    {
        ComputerScreen.gameObject.SetActive(true);
        // The game is chosen again on every call, so one seat can show a different game for each
        // guest.
        MyGame = GameSelecthelper.GetGame();
    }

    public void GameScreenOff()
    {
        ComputerScreen.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each Upgrade method raises its part by one tier and does nothing once the top tier is
    /// reached.
    /// </summary>
    public void UpgradeCPU()
    {
        if (com_CPU == CPU.I3_3000)
        {
            com_CPU = CPU.I5_3000;
        }
        else if (com_CPU == CPU.I5_3000)
        {
            com_CPU = CPU.I7_3000;
        }
    }

    public void UpgradeGRAPHIC()
    {
        if (com_GRAPHIC == GRAPHIC.GTX750)
        {
            com_GRAPHIC = GRAPHIC.GTX960;
        }
        else if (com_GRAPHIC == GRAPHIC.GTX960)
        {
            com_GRAPHIC = GRAPHIC.GTX980;
        }
    }

    public void UpgradeRAM()
    {
        if (com_RAM == RAM.MB1024)
        {
            com_RAM = RAM.MB2048;
        }
        else if (com_RAM == RAM.MB2048)
        {
            com_RAM = RAM.MB4096;
        }
    }
}
