/*
 * Saves and restores the progress of quests 1 to 4 and the two skill flags as a JSON file in the
 * user's documents folder. Awake builds the file path and creates the folder if needed, so the
 * save, load and delete methods depend on it having run. Saving copies the shared singletons into
 * a private serializable record and writes it whole. Loading reads the record back and overwrites
 * those singletons field by field.
 */
using UnityEngine;
using System.IO;

public class saveandloadsystem : MonoBehaviour
{
    private string saveFilePath;

    private void Awake()
    {
        // Get the path to the user's documents directory
        string documentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);

        // Create a folder named "Math Labyrinth" to store the save data
        string saveDataFolder = Path.Combine(documentsPath, "Math Labyrinth");
        if (!Directory.Exists(saveDataFolder))
        {
            Directory.CreateDirectory(saveDataFolder);
        }

        // Combine the save data folder path with the save file name
        saveFilePath = Path.Combine(saveDataFolder, "questStatusData.json");
    }

    public void SaveData()
    {
        QuestStatusData questStatusData = new QuestStatusData
        {
            quest1START = QUESTSTATUS.Instance.quest1START,
            quest1FINISH = QUESTSTATUS.Instance.quest1FINISH,
            quest2START = QUESTSTATUS.Instance.quest2START,
            quest2FINISH = QUESTSTATUS.Instance.quest2FINISH,
            quest3START = QUESTSTATUS.Instance.quest3START,
            quest3FINISH = QUESTSTATUS.Instance.quest3FINISH,
            quest4START = QUESTSTATUS.Instance.quest4START,
            quest4FINISH = QUESTSTATUS.Instance.quest4FINISH,
            revealSkill = GLOBALCONTROL.Instance.revealSkill,
            hintSkill = GLOBALCONTROL.Instance.hintSkill
        };

        // JsonUtility writes the public fields of the serializable record, so every field listed
        // there is saved.
        string jsonData = JsonUtility.ToJson(questStatusData);
        // WriteAllText replaces any earlier save in full.
        File.WriteAllText(saveFilePath, jsonData);
    }

    public void LoadData()
    {
        // With no save file, nothing changes and the in-memory progress is kept.
        if (File.Exists(saveFilePath))
        {
            string jsonData = File.ReadAllText(saveFilePath);
            // Fields absent from the JSON keep their defaults, 0 or false.
            QuestStatusData questStatusData = JsonUtility.FromJson<QuestStatusData>(jsonData);

            QUESTSTATUS.Instance.quest1START = questStatusData.quest1START;
            QUESTSTATUS.Instance.quest1FINISH = questStatusData.quest1FINISH;
            QUESTSTATUS.Instance.quest2START = questStatusData.quest2START;
            QUESTSTATUS.Instance.quest2FINISH = questStatusData.quest2FINISH;
            QUESTSTATUS.Instance.quest3START = questStatusData.quest3START;
            QUESTSTATUS.Instance.quest3FINISH = questStatusData.quest3FINISH;
            QUESTSTATUS.Instance.quest4START = questStatusData.quest4START;
            QUESTSTATUS.Instance.quest4FINISH = questStatusData.quest4FINISH;
            GLOBALCONTROL.Instance.revealSkill = questStatusData.revealSkill;
            GLOBALCONTROL.Instance.hintSkill = questStatusData.hintSkill;
        }
    }

    public void DeleteData()
    {
        // Only the file is removed; the shared quest and skill values in memory stay as they are.
        if (File.Exists(saveFilePath))
        {
            File.Delete(saveFilePath);
            Debug.Log("Data deleted successfully.");
        }
        else
        {
            Debug.Log("Save file does not exist.");
        }
    }


    //PROCEDURAL QUESTS STATUS
    [System.Serializable]
    private class QuestStatusData
    {
        /// <summary>
        /// These field names are the JSON keys, so a renamed field loads as 0 or false from files
        /// saved earlier.
        /// </summary>
        public int quest1START;
        public int quest1FINISH;
        public int quest2START;
        public int quest2FINISH;
        public int quest3START;
        public int quest3FINISH;
        public int quest4START;
        public int quest4FINISH;
        public bool revealSkill;
        public bool hintSkill;
    }
}
