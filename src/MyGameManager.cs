/*
 * Sets up the scene: seeds the game list, initializes the part-timers and hero, and applies
 * starting reputation 50 and money 150000. It then loads the save, which replaces those values
 * when one exists, and shows help on day 0.
 */
using UnityEngine;

public class MyGameManager : MonoBehaviour {
    public GameSelectHelper Game_SelectHelper;
    public SaveAndLoad Load;
    public PartJobController jobContorl;
    public Hero hero;
    public GameObject HelpWindow;
	// Use this for initialization
	void Start () {
        Game_SelectHelper.GameSelectInit();
        for(int index =0; index < jobContorl.partjob.Length; index++)
        {
            jobContorl.partjob[index]._Init();
        }
        hero._Init();
        GameInformation.Reputation = 50;
        GameInformation.AddOrMinusMoney(150000);
        Load.Load();
        if (GameInformation.Day == 0)
            HelpWindow.SetActive(true);
	}

}
