/*
 * Unit tests for ParamManager. They cover name/value text settings, on/off settings stored as
 * text, the five-slot recent-file list, loading and saving as text, and the round trip through
 * XmlSerializer followed by Check.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using OblaRio;
using Xunit;

public class ParamManagerTests
{
    /// <summary>
    /// Collects all five slots in order so each assertion checks the whole list at once.
    /// </summary>
    static string[] Recent(ParamManager pm)
    {
        string[] ret = new string[5];
        for (int i = 0; i < 5; i++)
            ret[i] = pm.GetRecentFile(i);
        return ret;
    }

    [Fact]
    public void TextSettingsKeepNamesUniqueAndSeeFirstMatch()
    {
        ParamManager pm = new ParamManager();
        pm.SetParam("PORT", "COM1");
        pm.SetParam("PORT", "COM3");
        Assert.Equal("COM3", pm.GetParam("PORT"));
        Assert.Equal("", pm.GetParam("MISSING"));

        // AddParam does not replace the existing PORT, so the lookup still finds COM3, the first
        // match.
        pm.AddParam("PORT", "COM9");
        Assert.Equal("COM3", pm.GetParam("PORT"));
    }

    [Fact]
    public void OnOffSettingsAreTrueOnlyForUpperCaseTRUE()
    {
        ParamManager pm = new ParamManager();
        pm.SetParamBool("A", true);
        pm.SetParamBool("B", false);
        pm.SetParam("C", "true");
        Assert.Equal("TRUE", pm.GetParam("A"));
        Assert.Equal("FALSE", pm.GetParam("B"));
        Assert.True(pm.GetParamBool("A"));
        Assert.False(pm.GetParamBool("B"));
        // The value must equal "TRUE" exactly, so lower-case "true" reads as false.
        Assert.False(pm.GetParamBool("C"));
        Assert.False(pm.GetParamBool("MISSING"));
    }

    [Fact]
    public void RecentFilesMoveAListedNameToTheFrontAndDropTheOldestOnlyWhenFull()
    {
        ParamManager pm = new ParamManager();
        foreach (string f in new[] { "E", "D", "C", "B", "A" })
            pm.AddRecentFiles(f);
        Assert.Equal(new[] { "A", "B", "C", "D", "E" }, Recent(pm));

        // C sits at index 2, so it moves to the front and A and B shift back one. Adding C again
        // leaves the list unchanged.
        pm.AddRecentFiles("C");
        Assert.Equal(new[] { "C", "A", "B", "D", "E" }, Recent(pm));
        pm.AddRecentFiles("C");
        Assert.Equal(new[] { "C", "A", "B", "D", "E" }, Recent(pm));

        // F is new and the list is full, so the oldest entry, E, drops off the end.
        pm.AddRecentFiles("F");
        Assert.Equal(new[] { "F", "C", "A", "B", "D" }, Recent(pm));
    }

    [Fact]
    public void RecentFilesCloseUpBlanksAndDuplicates()
    {
        ParamManager pm = new ParamManager();
        // Slots 0 and 2 stay blank. After Y is added, the blanks close up and the two X entries
        // collapse into one, giving Y, X, then blanks.
        pm.SetParam("RECENT_FILES_1", "X");
        pm.SetParam("RECENT_FILES_3", "X");
        pm.AddRecentFiles("Y");
        Assert.Equal(new[] { "Y", "X", "", "", "" }, Recent(pm));
    }

    [Fact]
    public void CheckRecentFilesIsTrueOnlyWhenAListedFileExists()
    {
        ParamManager pm = new ParamManager();
        Assert.False(pm.CheckRecentFiles());
        // A fresh GUID under the temp folder names no existing file, so the check stays false.
        pm.AddRecentFiles(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        Assert.False(pm.CheckRecentFiles());

        string file = Path.GetTempFileName();
        try
        {
            pm.AddRecentFiles(file);
            Assert.True(pm.CheckRecentFiles());
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void SettingsTextLoadsBackAndReplacesAll()
    {
        ParamManager pm = new ParamManager();
        pm.SetParam("OLD", "1");
        // Each line splits at its first comma only, so the value keeps its comma. BARE has no
        // comma and saves back as "BARE,". OLD disappears because loading replaces every setting.
        pm.LoadParamFromTexts("RECENT_FILES_0,C:\\tunes\\a,b.wav\r\nBARE\r\n");
        Assert.Equal("", pm.GetParam("OLD"));
        Assert.Equal("C:\\tunes\\a,b.wav", pm.GetRecentFile(0));
        Assert.Equal("RECENT_FILES_0,C:\\tunes\\a,b.wav\r\nBARE,\r\n", pm.SaveToTexts());
    }

    [Fact]
    public void SettingsFileComesBackThroughXmlSerializerAndCheck()
    {
        ParamManager pm = new ParamManager();
        pm.SetParam("RECENT_FILES_0", "C:\\tunes\\a,b.wav");
        pm.SetParamBool("AUTO", true);
        string file = Path.GetTempFileName();
        try
        {
            pm.SaveToFile(file);
            ParamManager loaded;
            using (FileStream fs = new FileStream(file, FileMode.Open))
                loaded = (ParamManager)new XmlSerializer(typeof(ParamManager)).Deserialize(fs)!;
            loaded.Check();
            Assert.Equal("C:\\tunes\\a,b.wav", loaded.GetRecentFile(0));
            Assert.True(loaded.GetParamBool("AUTO"));
        }
        finally
        {
            File.Delete(file);
        }
    }
}
