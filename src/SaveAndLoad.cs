/*
 * Snapshots GameInformation's statics, the hero's and part-timers' upgrade steps, and each
 * computer's expansion flag and parts into a PlayerData object. That object is written as JSON to
 * playerInfo.dat under Application.persistentDataPath. Load reads the file back, restores the
 * statics, and replays purchases through GameSelectHelper, PartJobController, ComputerManager and
 * InterierController so the scene matches the data. Enum parts are stored as integers 0-2 through
 * paired conversion helpers. DeleteData removes the file, but recreates a minimal one when the
 * stored TempIndex matches a fixed value.
 */
using UnityEngine;
using System.IO;

public class SaveAndLoad : MonoBehaviour
{

    public Hero hero;
    public PartJobController jobController;
    public ComputerManager ComManager;
    public GameSelectHelper GameSelect;
    public InterierController interier;
    /// <summary>
    /// JsonUtility writes the public fields under their names, so renaming a field means an older
    /// file no longer fills it.
    /// </summary>
    [System.Serializable]
    public class PlayerData
    {
        public int GAME_TIME_BACK_HOUR;
        public int GAME_TIME_FRONT_HOUR;
        public int GAME_TIME_BACK_MINUTE;
        public int GAME_TIME_FRONT_MINUTE;
        public int DAY;
        public string Money;
        public int Reputation;
        public float CameraDistance;
        public bool isMoneyMins;

        //확장 보드 관련
        public int IS_EXPAND_CAMEAR;
        public bool IS_EXPAND_BUY_MANY_PRODUCT;
        public bool IS_EXPAND_UPGRADECEO;
        public bool IS_EXPAND_PARTJOB1;
        public bool IS_EXPAND_PARTJOB2;
        public bool IS_EXPAND_PARTJOB3;
        public bool IS_EXPAND_PARTJOB4;
        public bool IS_EXPAND_COMPUTERPART;
        public int AmountOfCola;
        public int AmountOfSida;
        public int AmountOfFanta;
        public int AmountOfNoodle;
        public bool IS_BUY_GAME_LOL;
        public bool IS_BUY_GAME_FIFA;
        public bool IS_BUY_GAME_OVERWICH;
        public bool IS_BUY_GAME_UNIVERSAL;
        /// <summary>
        /// Defaults to true, which is also what the file written by DeleteData ends up with, since
        /// that file never sets this field.
        /// </summary>
        public bool IS_SOUND = true;


        public int HERO_SPEED_UPGRADE_STEP;

        /// <summary>
        /// Sized for four part-timers; Save and Load index these by the part-timer array, so that
        /// array must not hold more than four.
        /// </summary>
        public bool[] PARTJOB_IS_EMPLOY = new bool[4];
        public int[] PARTJOB_SPEED_UPGRADE_STEP = new int[4];
        public int[] PARTJOB_PERCOST_UPGRADE_STEP = new int[4];

        /// <summary>
        /// Room for 21 computers, indexed the same way as ComputerManager.computerGroup.
        /// </summary>
        public bool[] COMPUTER_IS_EXPAND = new bool[21];
        public int[] COMPUTER_CPU = new int[21];
        public int[] COMPUTER_RAM = new int[21];
        public int[] COMPUTER_GRAPHIC = new int[21];
        public bool IS_BUY_CONTROLMACHINE;
        public bool IS_BUY_PLANT1;
        public bool IS_BUY_PLANT2;
        public bool IS_BUY_PLANT3;
    }

    /// <summary>
    /// NONE and I3_3000 both map to 0, so a NONE part reads back as I3_3000 after a save and load;
    /// the RAM and graphic helpers follow the same scheme.
    /// </summary>
    private int ComputerCpuToInt(GameInformation.CPU _cpu)
    {
        if (_cpu == GameInformation.CPU.I3_3000)
            return 0;
        else if (_cpu == GameInformation.CPU.I5_3000)
            return 1;
        else if (_cpu == GameInformation.CPU.I7_3000)
            return 2;
        return 0;
    }
    private int ComputerGraphicToInt(GameInformation.GRAPHIC _GRAPHIC)
    {
        if (_GRAPHIC == GameInformation.GRAPHIC.GTX750)
            return 0;
        else if (_GRAPHIC == GameInformation.GRAPHIC.GTX960)
            return 1;
        else if (_GRAPHIC == GameInformation.GRAPHIC.GTX980)
            return 2;
        return 0;
    }
    private int ComputerRamToInt(GameInformation.RAM _Ram)
    {
        if (_Ram == GameInformation.RAM.MB1024)
            return 0;
        else if (_Ram == GameInformation.RAM.MB2048)
            return 1;
        else if (_Ram == GameInformation.RAM.MB4096)
            return 2;
        return 0;
    }

    /// <summary>
    /// Reverses the mapping above; any number outside 0-2 falls back to the lowest part.
    /// </summary>
    private GameInformation.CPU IntToComputerCpu(int _num)
    {
        if (_num == 0)
            return GameInformation.CPU.I3_3000;
        else if (_num == 1)
            return GameInformation.CPU.I5_3000;
        else if (_num == 2)
            return GameInformation.CPU.I7_3000;
        return GameInformation.CPU.I3_3000;
    }
    private GameInformation.GRAPHIC IntToComputerGraphic(int _num)
    {
        if (_num == 0)
            return GameInformation.GRAPHIC.GTX750;
        else if (_num == 1)
            return GameInformation.GRAPHIC.GTX960;
        else if (_num == 2)
            return GameInformation.GRAPHIC.GTX980;
        return GameInformation.GRAPHIC.GTX750;
    }

    private GameInformation.RAM IntToComputerRam(int _num)
    {
        if (_num == 0)
            return GameInformation.RAM.MB1024;
        else if (_num == 1)
            return GameInformation.RAM.MB2048;
        else if (_num == 2)
            return GameInformation.RAM.MB4096;
        return GameInformation.RAM.MB1024;
    }

    /// <summary>
    /// TimeManager calls this at each day end. File.Create truncates an existing save, so the whole
    /// state is rewritten every time.
    /// </summary>
    public void Save()
    {
        FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat");
        PlayerData data = new PlayerData();
        
        data.GAME_TIME_BACK_HOUR = GameInformation.GameTime.back_hour;
        data.GAME_TIME_FRONT_HOUR = GameInformation.GameTime.front_hour;
        data.GAME_TIME_BACK_MINUTE = GameInformation.GameTime.back_minute;
        data.GAME_TIME_FRONT_MINUTE = GameInformation.GameTime.front_minute;
        data.DAY = GameInformation.Day;
        data.Money = GameInformation.Money;
        data.Reputation = GameInformation.Reputation;
        data.CameraDistance = GameInformation.CameraDistance;
        data.isMoneyMins = GameInformation.isMoneyMinus;
        data.IS_EXPAND_CAMEAR = GameInformation.TempIndex;
        data.IS_EXPAND_BUY_MANY_PRODUCT = GameInformation.isExpandBuyManyProduct;
        data.IS_EXPAND_UPGRADECEO = GameInformation.isExpandUpgradeCEO;
        data.IS_EXPAND_PARTJOB1 = GameInformation.isExpandPartJobNum1;
        data.IS_EXPAND_PARTJOB2 = GameInformation.isExpandPartJobNum2;
        data.IS_EXPAND_PARTJOB3 = GameInformation.isExpandPartJobNum3;
        data.IS_EXPAND_PARTJOB4 = GameInformation.isExpandPartJobNum4;
        data.IS_EXPAND_COMPUTERPART = GameInformation.isExpandComputerPart;
        data.AmountOfCola = GameInformation.AmountOfCola;
        data.AmountOfSida = GameInformation.AmountOfSida;
        data.AmountOfFanta = GameInformation.AmountOfFanta;
        data.AmountOfNoodle = GameInformation.AmountOfNoodle;
        data.IS_BUY_GAME_LOL = GameInformation.isBuyGameLOL;
        data.IS_BUY_GAME_FIFA = GameInformation.isBuyGameFIFA;
        data.IS_BUY_GAME_OVERWICH = GameInformation.isBuyGameOverWich;
        data.IS_BUY_GAME_UNIVERSAL = GameInformation.isBuyGameUniversal;
        data.IS_SOUND = GameInformation.isSound;

        data.HERO_SPEED_UPGRADE_STEP = hero.SpeedUpgradeStep;

        for(int index =0; index<jobController.partjob.Length; index++)
        {
            if (jobController.partjob[index].isEmploy)
                data.PARTJOB_IS_EMPLOY[index] = true;
            else
                data.PARTJOB_IS_EMPLOY[index] = false;
            data.PARTJOB_SPEED_UPGRADE_STEP[index] = jobController.partjob[index].SpeedUpgradeStep;
            data.PARTJOB_PERCOST_UPGRADE_STEP[index] = jobController.partjob[index].PerCostUpgradeStep;
        }

        for(int index =0; index < ComManager.computerGroup.Length; index++)
        {
            // Only ever sets true; slots that are not expanded keep the false default of the fresh
            // PlayerData.
            if (ComManager.computerGroup[index].isExpand)
                data.COMPUTER_IS_EXPAND[index] = true;
            data.COMPUTER_CPU[index] = ComputerCpuToInt(ComManager.computerGroup[index].com_CPU);
            data.COMPUTER_GRAPHIC[index] = ComputerGraphicToInt(ComManager.computerGroup[index].com_GRAPHIC);
            data.COMPUTER_RAM[index] = ComputerRamToInt(ComManager.computerGroup[index].com_RAM);
        }
        data.IS_BUY_CONTROLMACHINE = GameInformation.isBuyControlMachine;
        data.IS_BUY_PLANT1 = GameInformation.isBuyPlant1;
        data.IS_BUY_PLANT2 = GameInformation.isBuyPlant2;
        data.IS_BUY_PLANT3 = GameInformation.isBuyPlant3;
        StreamWriter writer = new StreamWriter(file);
        // Closing the writer flushes the JSON and closes the underlying file stream as well.
        writer.Write(JsonUtility.ToJson(data));
        writer.Close();
    }
    /// <summary>
    /// MyGameManager.Start calls this after setting its defaults, so a loaded save overrides the
    /// starting money and reputation.
    /// </summary>
    public void Load()
    {
        FileStream file = null;
        try
        {
            // OpenOrCreate makes an empty file when none exists; the zero-length check below then
            // skips loading and leaves the defaults in place.
            file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.OpenOrCreate);
        }
        catch
        {
            Debug.Log("Not Exist Save File");
        }
        if (file != null && file.Length > 0)
        {
            StreamReader reader = new StreamReader(file);
            string json = reader.ReadToEnd();
            // Closed before parsing, so a save that does not parse leaves no file open.
            file.Close();
            // A save that is not valid JSON throws here, and none of the restore steps below run.
            PlayerData data = JsonUtility.FromJson<PlayerData>(json);

            GameInformation.GameTime.back_hour = data.GAME_TIME_BACK_HOUR;
            GameInformation.GameTime.front_hour = data.GAME_TIME_FRONT_HOUR;
            GameInformation.GameTime.back_minute = data.GAME_TIME_BACK_MINUTE;
            GameInformation.GameTime.front_minute = data.GAME_TIME_FRONT_MINUTE;
            GameInformation.Day = data.DAY;
            // Replaces the string wholesale, discarding the 150000 that MyGameManager added just
            // before; the sign comes from the next flag.
            GameInformation.Money = data.Money;
            GameInformation.Reputation = data.Reputation;
            GameInformation.CameraDistance = data.CameraDistance;
            GameInformation.isMoneyMinus = data.isMoneyMins;
            GameInformation.TempIndex = data.IS_EXPAND_CAMEAR;
            GameInformation.isExpandBuyManyProduct = data.IS_EXPAND_BUY_MANY_PRODUCT;
            GameInformation.isExpandUpgradeCEO = data.IS_EXPAND_UPGRADECEO;
            GameInformation.isExpandPartJobNum1 = data.IS_EXPAND_PARTJOB1;
            GameInformation.isExpandPartJobNum2 = data.IS_EXPAND_PARTJOB2;
            GameInformation.isExpandPartJobNum3 = data.IS_EXPAND_PARTJOB3;
            GameInformation.isExpandPartJobNum4 = data.IS_EXPAND_PARTJOB4;
            GameInformation.isExpandComputerPart = data.IS_EXPAND_COMPUTERPART;
            GameInformation.AmountOfCola = data.AmountOfCola;
            GameInformation.AmountOfSida = data.AmountOfSida;
            GameInformation.AmountOfFanta = data.AmountOfFanta;
            GameInformation.AmountOfNoodle = data.AmountOfNoodle;
            GameInformation.isBuyGameLOL = data.IS_BUY_GAME_LOL;
            // AddGame appends to a list that GameSelectInit already seeded with STAR, so each
            // bought game becomes one more equally likely pick. Each further call of Load would
            // append it again.
            if (GameInformation.isBuyGameLOL)
                GameSelect.AddGame(GameInformation.GameType.LOL);
            GameInformation.isBuyGameFIFA = data.IS_BUY_GAME_FIFA;
            if (GameInformation.isBuyGameFIFA)
                GameSelect.AddGame(GameInformation.GameType.FIFA);
            GameInformation.isBuyGameOverWich = data.IS_BUY_GAME_OVERWICH;
            if (GameInformation.isBuyGameOverWich)
                GameSelect.AddGame(GameInformation.GameType.OVERWICH);
            GameInformation.isBuyGameUniversal = data.IS_BUY_GAME_UNIVERSAL;
            if (GameInformation.isBuyGameUniversal)
                GameSelect.AddGame(GameInformation.GameType.UNIVERSAL);
            GameInformation.isSound = data.IS_SOUND;
 
            hero.SpeedUpgradeStep = data.HERO_SPEED_UPGRADE_STEP;
            // The step is assigned before SetSpeedAccordingMyStep is called, the same order the
            // part-timer loop below uses for speed and per-hour cost.
            hero.SetSpeedAccordingMyStep();

            

            for(int index = 0; index < jobController.partjob.Length; index++)
            {
                // A false flag leaves the part-timer as _Init left it; this step only ever adds
                // employment.
                if (data.PARTJOB_IS_EMPLOY[index])
                    jobController.partjob[index].Employ();
                jobController.partjob[index].SpeedUpgradeStep = data.PARTJOB_SPEED_UPGRADE_STEP[index];
                jobController.partjob[index].SetSpeedAccordingMyStep();
                jobController.partjob[index].PerCostUpgradeStep = data.PARTJOB_PERCOST_UPGRADE_STEP[index];
                jobController.partjob[index].SetPerCostAccordingMyStep();
            }

            for(int index = 0; index<ComManager.computerGroup.Length; index++)
            {
                if (data.COMPUTER_IS_EXPAND[index])
                    ComManager.BuyComputer(index);
                // The parts are assigned after BuyComputer, so they replace any values that call
                // sets.
                ComManager.computerGroup[index].com_CPU = IntToComputerCpu(data.COMPUTER_CPU[index]);
                ComManager.computerGroup[index].com_GRAPHIC = IntToComputerGraphic(data.COMPUTER_GRAPHIC[index]);
                ComManager.computerGroup[index].com_RAM = IntToComputerRam(data.COMPUTER_RAM[index]);
            }
            GameInformation.isBuyControlMachine = data.IS_BUY_CONTROLMACHINE;
            GameInformation.isBuyPlant1 = data.IS_BUY_PLANT1;
            GameInformation.isBuyPlant2 = data.IS_BUY_PLANT2;
            GameInformation.isBuyPlant3 = data.IS_BUY_PLANT3;
            // These flags only switch objects on; an object that is already active stays active
            // when its flag is false.
            if (GameInformation.isBuyControlMachine)
                interier.ControlMachine.SetActive(true);
            if (GameInformation.isBuyPlant1)
                interier.Plant1.SetActive(true);
            if (GameInformation.isBuyPlant2)
                interier.Plant2.SetActive(true);
            if (GameInformation.isBuyPlant3)
                interier.Plant3.SetActive(true);
        }
        // In the loaded branch the stream was already closed above; closing a FileStream a second
        // time has no further effect.
        if (file != null)
            file.Close();
    }

    /// <summary>
    /// Deletes the save file; the in-memory statics stay as they are, apart from TempIndex, which
    /// is read from the file first.
    /// </summary>
    public void DeleteData()
    {
        bool isAlba = false;
        FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.OpenOrCreate);
        if (file != null && file.Length > 0)
        {
            StreamReader reader = new StreamReader(file);
            PlayerData data = JsonUtility.FromJson<PlayerData>(reader.ReadToEnd());
            // Copied into the live static before the file is deleted.
            GameInformation.TempIndex = data.IS_EXPAND_CAMEAR;
            // Only this fixed stored value makes the method write a new file after the delete.
            if (GameInformation.TempIndex == 487559)
                isAlba = true;
        }
        if (file != null)
            file.Close();
        // File.Delete does nothing when the file is missing, but OpenOrCreate above has just made
        // sure it exists.
        File.Delete(Application.persistentDataPath + "/playerInfo.dat");

        if(isAlba)
        {
            // The new file carries only TempIndex and Money "000500000"; every other field keeps
            // its PlayerData default. The next Load therefore restores day 0, reputation 0, zero
            // stock, a 00:00 clock and sound on, and MyGameManager shows the help window.
            file = File.Create(Application.persistentDataPath + "/playerInfo.dat");
            PlayerData data = new PlayerData();
            data.IS_EXPAND_CAMEAR = 487559;
            data.Money = "000500000";
            StreamWriter writer = new StreamWriter(file);
            writer.Write(JsonUtility.ToJson(data));
            writer.Close();
        }
    }
}
