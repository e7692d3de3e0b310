/*
 * Holds the player's progress and settings as public fields on a MonoBehaviour and mirrors them
 * into a serializable GameData object. BinaryFormatter writes that object to GameData.dat under
 * the persistent data path. On Awake the file is read, and a missing or unreadable file counts as
 * a first run, which builds defaults and saves them at once. Other scripts change the public
 * fields directly and then call Save, which copies every field into GameData before writing, so a
 * change made without a later Save is not written to disk. Reading goes through a binder that
 * admits only the types this object holds.
 */
using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;



/// <summary>
/// BinaryFormatter stores fields rather than properties, so every private field below is part of
/// the file.
/// </summary>
[Serializable]
class GameData {

	bool isGameStartedFirstTime;
    bool[] levels;
    int[] gstar;
    int currentLevel;
    bool finishLvl;
    int dieCount;
    int sound;
    int confirm;
    int rate;
    DateTime adsTime;


	public void SetIsGameStartedFirstTime(bool isGameStartedFirstTime) {
		this.isGameStartedFirstTime = isGameStartedFirstTime;
	}

	public bool GetIsGameStartedFirstTime() {
		return isGameStartedFirstTime;
	}
    
    public void SetLevels(bool[] levels) {
        this.levels = levels;
    }

    public bool[] GetLevels() {
        return levels;
    }

    public void SetGStar(int[] vstars) {
        this.gstar = vstars;
    }

    public int[] GetGStar() {
        return gstar;
    }

    public void SetCurrentLevel(int cLevel) {
        this.currentLevel = cLevel;
    }

    public int GetCurrentLevel() {
        return currentLevel;
    }

    public void SetFinishLvl(bool finishLvlValue) {
        this.finishLvl = finishLvlValue;
    }

    public bool GetFinishLvl() {
        return finishLvl;
    }

    public void SetDieCount(int dieCountValue) {
        this.dieCount = dieCountValue;
    }

    public int GetDieCount() {
        return dieCount;
    }

    public void SetSound(int soundValue) {
        this.sound = soundValue;
    }

    public int GetSound() {
        return sound;
    }

    public void SetAdsTime(DateTime valueAds) {
        this.adsTime = valueAds;
    }

    public DateTime GetAdsTime() {
        return adsTime;
    }

    public void SetConfirm(int confirmValue) {
        this.confirm = confirmValue;
    }

    public int GetConfirm() {
        return confirm;
    }


    public void SetRate(int rateValue) {
        this.rate = rateValue;
    }

    public int GetRate() {
        return rate;
    }
    
}


/// <summary>
/// Limits deserialization to GameData and the DateTime, bool array and int array types its fields
/// use. Any other type name makes Deserialize throw, and Load swallows that, leaving data as it
/// was.
/// </summary>
class GameDataBinder : SerializationBinder {

    public override Type BindToType(string assemblyName, string typeName) {
        if (typeName == typeof(GameData).FullName) {
            return typeof(GameData);
        }
        if (typeName == "System.DateTime" || typeName == "System.Boolean[]" || typeName == "System.Int32[]") {
            return Type.GetType(typeName);
        }
        throw new SerializationException("Unexpected type in save file: " + typeName);
    }
}


/// <summary>
/// Only the first Base becomes instance, but a later one is kept and still loads the file into its
/// own fields.
/// </summary>
public class Base : MonoBehaviour {

    public static Base instance;

    /// <summary>
    /// Null until a file is read or a first run creates it; Save serializes nothing while it is
    /// null.
    /// </summary>
    GameData data;

    public bool  isGameStartedFirstTime;
    public bool[] levels;
    public int[] gstar;
    public int currentLevel;
    public bool finishLvl;
    public int dieCount;
    public int sound;
    public int confirm;
    public int rate;

     /// <summary>
     /// Last time an interstitial was shown. On a first run it keeps its default value, so
     /// BBanner.ShowAds sees a very long gap.
     /// </summary>
     public DateTime adsTime;



    /// <summary>
    /// Loading in Awake lets scripts in the same scene read the fields in their own Start.
    /// </summary>
    void Awake()
    {
        MakeSingleton();
        InitializeGameVariables();
    }

    void MakeSingleton() {
		if (instance == null) {
			instance = this;
		} 
	}

	void InitializeGameVariables() {
		Load();
		// When no readable file exists, data stays null, and that is treated as a first run.
		if (data == null) {
			isGameStartedFirstTime = true;
		} else {
			isGameStartedFirstTime = data.GetIsGameStartedFirstTime();
		}


		if (isGameStartedFirstTime) {
			
			// The flag is stored as false so the next launch takes the load branch.
			isGameStartedFirstTime=false;

			
            // Creates 24 slots each for unlock flags and star counts. The loops only restate the
            // zero defaults, and nothing here sets index 0 of levels to true.
            levels = new bool[24];
            finishLvl=false;
            dieCount = 0;
            sound = 1;
            confirm = 1;
            rate = 1;

            for (int i = 1; i < levels.Length; i++)
            {
                levels[i] = false;
            }

            gstar = new int[24];

            for (int j = 0; j < gstar.Length; j++)
            {
                gstar[j] = 0;
            }
            
            data = new GameData();

			data.SetIsGameStartedFirstTime(isGameStartedFirstTime);
            data.SetLevels(levels);
            // currentLevel is not reset and keeps whatever value the component already had.
            data.SetCurrentLevel(currentLevel);
            data.SetGStar(gstar);
            data.SetFinishLvl(finishLvl);
            data.SetDieCount(dieCount);
            data.SetSound(sound);
            data.SetAdsTime(adsTime);
            data.SetConfirm(confirm);
            data.SetRate(rate);
            
			Save();

		}

		else {
			// Reads the file a second time; data was already filled by the Load above.
			Load();
			isGameStartedFirstTime = data.GetIsGameStartedFirstTime();
			levels = data.GetLevels();
			currentLevel = data.GetCurrentLevel();
			gstar = data.GetGStar();
			finishLvl = data.GetFinishLvl();
			dieCount = data.GetDieCount();
			sound = data.GetSound();
			adsTime = data.GetAdsTime();
			confirm = data.GetConfirm();
			rate = data.GetRate();

		}
    }

    /// <summary>
    /// Recreates the file on each call. Errors are only logged, so callers never learn that a write
    /// failed and the in-memory fields stay as they are.
    /// </summary>
    public void Save() {
		FileStream file = null;
		try{
			BinaryFormatter bf = new BinaryFormatter();
            file = File.Create(Application.persistentDataPath + "/GameData.dat");
			if(data != null){
                data.SetLevels(levels);
                data.SetIsGameStartedFirstTime(isGameStartedFirstTime);
                data.SetCurrentLevel(currentLevel);
                data.SetGStar(gstar);
                data.SetFinishLvl(finishLvl);
                data.SetDieCount(dieCount);
                data.SetSound(sound);
                data.SetAdsTime(adsTime);
                data.SetConfirm(confirm);
                data.SetRate(rate);

                bf.Serialize (file, data);
			}
		}catch(Exception e){
			Debug.Log (e);
		}finally{
			if(file != null){
				file.Close ();
			}
		}
	}

	/// <summary>
	/// Any failure, whether a missing file, a rejected type or a bad stream, is swallowed and
	/// leaves data unchanged.
	/// </summary>
	public void Load() {
		FileStream file = null;
		try{
			BinaryFormatter bf = new BinaryFormatter();
			bf.Binder = new GameDataBinder();
			file = File.Open(Application.persistentDataPath + "/GameData.dat", FileMode.Open);
			data = (GameData) bf.Deserialize (file);
		}catch(Exception){
			//the file did not exist
		}finally{
			if(file != null){
				file.Close ();
			}
		}
	}




}
