/*
 * Writes the score, each upgrade's level, the mute flag and the UTC time to save.xml under
 * persistentDataPath with XmlSerializer, and Load reads them back; ReturnParametrInGame then puts
 * them into the model and credits the time away.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class SaveContainer
{
    public string Score;
    public List<UpgradeLevel> Levels = new List<UpgradeLevel>();
    public bool Mute;
    public DateTime SaveTime;

    public class UpgradeLevel
    {
        public string Alias;
        public int Level;
    }

    static string _path
    {
        get { return Path.Combine(Application.persistentDataPath, "save.xml"); }
    }

    public void save()
    {
        Score = GameModel.Model.Score.ToString();
        foreach (Upgrade upgrade in ContentManager.Content.UpgradeList.Values)
        {
            Levels.Add(new UpgradeLevel { Alias = upgrade.Alias, Level = upgrade.Level });
        }
        Mute = MusicManager.Mute;
        SaveTime = DateTime.UtcNow;
        // File.Create replaces any earlier save.
        using (FileStream file = File.Create(_path))
        {
            new XmlSerializer(typeof(SaveContainer)).Serialize(file, this);
        }
    }

    public static bool ExitsFile()
    {
        return File.Exists(_path);
    }

    public static SaveContainer Load()
    {
        using (FileStream file = File.OpenRead(_path))
        {
            return (SaveContainer)new XmlSerializer(typeof(SaveContainer)).Deserialize(file);
        }
    }

    public void ReturnParametrInGame()
    {
        GameModel.Model.Score = new BigNumber(Score);
        foreach (UpgradeLevel saved in Levels)
        {
            // A saved alias that matches no current upgrade is skipped.
            if (ContentManager.Content.UpgradeList.ContainsKey(saved.Alias))
            {
                ContentManager.Content.UpgradeList[saved.Alias].Level = saved.Level;
            }
        }
        MusicManager.Mute = Mute;
        // The parameters are rebuilt with the restored levels before the time away is credited,
        // since that credit reads SpeedMin, Distance and ScoreOneAsteroid.
        GameModel.Model.UpdateGameParametrs();
        GameModel.Model.UpdateScoreDontActiveState(DateTime.UtcNow - SaveTime);
    }
}
