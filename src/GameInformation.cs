/*
 * Holds the game's shared state as static fields that any script reads and writes directly: clock,
 * day, money, reputation, stock counts, purchase and expansion flags, plus fixed prices and rates
 * as constants. Money is stored as a nine-digit zero-padded string of the magnitude, with the sign
 * kept separately in isMoneyMinus. AddOrMinusMoney and isAbleMoney turn it back into a number.
 * SaveAndLoad copies most of these statics to and from disk, and TimeManager advances GameTime.
 */
using UnityEngine;

public class GameInformation : MonoBehaviour
{
    public enum SaleProduct { NONE,NOODLE,SIDA,FANTA,COLA }
    public enum GameType { NONE, STAR, LOL, FIFA, OVERWICH, UNIVERSAL}
    public enum CPU { NONE, I3_3000, I5_3000, I7_3000}
    public enum RAM { NONE, MB1024, MB2048, MB4096}
    public enum GRAPHIC { NONE, GTX750, GTX960, GTX980}

    /// <summary>
    /// Each field is one digit of an HH:MM clock; TimeManager ticks it and SaveAndLoad stores it
    /// field by field.
    /// </summary>
    public static TimeManager.Time GameTime;

    public const int Promotion_Internet_Result = 70;
    public const int Promotion_Coupon_Result = 30;
    public const int Interier_Reputation_Effect = 10;
    public const int PerHour_GameCost = 1500;

    public const int Cost_Interier = 100000;
    public const int Cost_Promotion_Coupon = 100000;
    public const int Cost_Promotion_Internet = 200000;
    public const int Cost_BuyComputer = 300000;
    public const int Cost_BuyGame = 300000;
    public const int Cost_Upgrade = 50000;
    public const int Cost_Expand = 150000;

    public const int Cost_BuyNoodle = 1000;
    public const int Cost_BuySida = 500;
    public const int Cost_BuyCola = 500;
    public const int Cost_BuyFanta = 500;

    public static int Day = 0;
    /// <summary>
    /// Holds the magnitude only, zero-padded to nine digits; a negative balance keeps its absolute
    /// value here and sets isMoneyMinus.
    /// </summary>
    public static string Money = "000000000";

    //금전 관련
    public const int Sale_NoodleCost = 3500;
    public const int Sale_BevarageCost = 2000;

    public static int Reputation = 0;

    public static float CameraDistance = 0f;
    public const float PartJob_FirstUpgrade_Speed = 4.8f;
    public const float PartJob_SecondUpgrade_Speed = 5.2f;
    public const float PartJob_ThirdUpgrade_Speed = 5.6f;

    public const int PartJob_Start_PerTimeCost = 4000;
    public const int PartJob_FirstUpgarde_PerTimeCost = 3000;
    public const int PartJob_SecondUpgarde_PerTimeCost = 2500;
    public const int PartJob_ThirdUpgarde_PerTimeCost = 2000;
    public const float Object_Distance = 3;
    public static bool isAbleViewVideoAd = true;
    public static bool isMoneyMinus = false;
    
    //확장 보드 관련
    public static bool isExpandBuyManyProduct = false;
    public static bool isExpandUpgradeCEO = false;
    public static bool isExpandPartJobNum1 = false;
    public static bool isExpandPartJobNum2 = false;
    public static bool isExpandPartJobNum3 = false;
    public static bool isExpandPartJobNum4 = false;
    /// <summary>
    /// Saved and loaded under the IS_EXPAND_CAMEAR field; DeleteData also compares it against a
    /// fixed value.
    /// </summary>
    public static int TempIndex = 0; 
    public static bool isExpandComputerPart = false;
    

    /*
     * 돈 더하기
     */
    public static void AddOrMinusMoney(int _Money)
    {
       // Rebuilds a signed balance from the string and the flag, adds the argument, then splits
       // the result back into magnitude and sign. Example: Money "000150000" with the flag clear
       // and an argument of -200000 gives -50000, so Money becomes "000050000" and isMoneyMinus
       // turns true.
       int temp = int.Parse(Money);
        // A value over nine digits can only come from an earlier addition; once it is stored,
        // every later call returns here and the balance no longer changes.
        if (temp > 999999999)
            return;
        if(isMoneyMinus)
        {
            temp = -temp;
        }
        temp += _Money;
        if(temp >= 0)
        {
            isMoneyMinus = false;
        }
        else
        {
            temp = -temp;
            isMoneyMinus = true;
        }
        Money = temp.ToString();
        Money = Money.PadLeft(9, '0');
    }

    public static int AmountOfCola = 10;
    public static int AmountOfSida = 10;
    public static int AmountOfFanta = 10;
    public static int AmountOfNoodle = 10;

    /*
     *  구매가능 여부확인
     */
    public static bool isAbleMoney(int _BuyProductPrice)
    {
        // Needs a non-negative balance strictly above the price, so a balance exactly equal to the
        // price is refused.
        if (!isMoneyMinus && int.Parse(Money) > _BuyProductPrice)
            return true;
        return false;
    }

    public static bool isBuyGameLOL = false;
    public static bool isBuyGameFIFA = false;
    public static bool isBuyGameOverWich = false;
    public static bool isBuyGameUniversal = false;

    public static bool isSound = true;
    public static bool isUsingCalculateMachine = false;
    public static bool isUsingNoodleMachine = false;
    public static bool isUsingBeverageMachine = false;
    public static bool isBuyControlMachine = false;
    public static bool isBuyPlant1 = false;
    public static bool isBuyPlant2 = false;
    public static bool isBuyPlant3 = false;
}
