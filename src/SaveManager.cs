/*
 * Stores progress in bm.sav under persistentDataPath as JSON holding one savedLevels int.
 * LoadLevel returns a fresh Data with savedLevels 0 when the file is missing, when FromJson throws
 * ArgumentException, or when it yields null, so callers read 0 as no save. ResetLevel deletes the
 * file.
 */
using System;
using System.IO;
using UnityEngine;

[Serializable]
public class Data {
	public int savedLevels;
}

public class SaveManager
{
	
	public static void SaveLevel(Data dataToSave)
	{
		File.WriteAllText(Application.persistentDataPath + "/bm.sav", JsonUtility.ToJson(dataToSave));
		Debug.Log("saved at level "+dataToSave.savedLevels);
	}
	
	public static Data LoadLevel()
	{
		if(File.Exists(Application.persistentDataPath + "/bm.sav")){
			Data savedData = null;
			try{
				savedData = JsonUtility.FromJson<Data>(File.ReadAllText(Application.persistentDataPath + "/bm.sav"));
			}catch(ArgumentException){
			}
			if(savedData != null){
				Debug.Log("loaded at level "+savedData.savedLevels);
				return savedData;
			}
		}
		Debug.Log("no save to load");
		return new Data();
	}

	public static void ResetLevel(){
		if(File.Exists(Application.persistentDataPath + "/bm.sav")){
			File.Delete(Application.persistentDataPath + "/bm.sav");
		}else{
			Debug.Log("no save to reset");
		}
	}
	
}
