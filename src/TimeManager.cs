/*
 * Runs the game clock as an endless coroutine. Every TimeSpeed real seconds one game minute
 * passes, and the digit fields of GameInformation.GameTime carry upward. Each ten-minute step
 * tries to spawn guests. Part-timer wages are charged every third hour, and 24:00 saves the game
 * and starts the next day.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{

    /// <summary>
    /// Real seconds per game minute; at 0.5, the 1440 minutes from 00:00 to 24:00 take 720 seconds.
    /// </summary>
    public static float TimeSpeed = 0.5f;

    public GuestCreate Guestcreate;
    public PartJobController PartJobControl;
    public SaveAndLoad save;
    /// <summary>
    /// Each field is one digit: front_minute and front_hour are the units, back_minute and
    /// back_hour the tens.
    /// </summary>
    public struct Time
    {
        //20:20
        public int back_minute;
        public int front_hour;
        public int back_hour;
        public int front_minute;
    }

    void Start()
    {
        StartCoroutine(RunGameClock());
    }

    IEnumerator RunGameClock()
    {
        while (true)
        {
            yield return new WaitForSeconds(TimeSpeed);

            GameInformation.GameTime.front_minute++;
            if (GameInformation.GameTime.front_minute == 10)
            {
                GameInformation.GameTime.back_minute++;
                GameInformation.GameTime.front_minute = 0;

                // A 20% chance makes two spawn attempts in this ten-minute step instead of one;
                // each attempt first asks isCreateGuest.
                if (Random.value < 0.2f)
                {
                    for(int index = 0; index < 2; index++)
                    {
                        if(Guestcreate.isCreateGuest())
                        Guestcreate.CreateGuest();
                    }
                }
                else
                {
                    if(Guestcreate.isCreateGuest())
                    Guestcreate.CreateGuest();
                }
                if (GameInformation.GameTime.back_minute == 6)
                {
                    if (Guestcreate.isCreateGuest())
                        Guestcreate.CreateGuest();
                    GameInformation.GameTime.back_minute = 0;
                    GameInformation.GameTime.front_hour++;
                    // The sum is the current hour, read before the units digit wraps, e.g. 12 at
                    // 12:00. Wages are therefore charged at 03:00, 06:00 and so on, while at 10:00
                    // the sum is 10 and nothing is charged.
                    if ((GameInformation.GameTime.front_hour + (GameInformation.GameTime.back_hour * 10)) % 3 == 0)
                        GameInformation.AddOrMinusMoney(-PartJobControl.GetPerCost());
                    
                    if (GameInformation.GameTime.front_hour == 10)
                    {
                        GameInformation.GameTime.front_hour = 0;
                        GameInformation.GameTime.back_hour++;
                    }
                    // At 18:00 up to 20 extra guests are created, stopping at the first refused
                    // attempt.
                    if(GameInformation.GameTime.front_hour == 8 && GameInformation.GameTime.back_hour == 1)
                    {
                        for(int index=0; index<20; index++)
                        {
                            if (!Guestcreate.isCreateGuest())
                                break;
                            Guestcreate.CreateGuest();
                        }
                    }
                    if (GameInformation.GameTime.front_hour >= 4)
                        if (GameInformation.GameTime.back_hour == 2)
                        {
                            // 하루가 끝나면 일어나는 동작
                            save.Save();
                            GameInformation.isAbleViewVideoAd = true;
                            GameInformation.GameTime.back_hour = 0;
                            GameInformation.GameTime.front_hour = 0;
                            GameInformation.Day++;
                        }
                }
            }
        }
    }
}
