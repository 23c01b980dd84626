/*
 * Stores settings as name and text pairs in a list, where every lookup scans in order and takes
 * the first entry with a matching name. Booleans are kept as the texts TRUE and FALSE. The five
 * recent files are kept as the entries RECENT_FILES_0 to RECENT_FILES_4. In text form each entry
 * is one line, name comma text. SaveToFile copies that text into ItemsTexted before XML
 * serialization, and Check rebuilds the list from it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace OblaRio
{
    /// <summary>
    /// One name and text pair; both start as empty strings rather than null.
    /// </summary>
    public class ParamItem
    {
        public string mName;
        public string mText;

        public ParamItem()
        {
            mName = "";
            mText = "";
        }
    }
    
    public class ParamManager
    {
        private List<ParamItem> paramItems;
        /// <summary>
        /// Public so that XmlSerializer writes it. The private list is not serialized, so the XML
        /// carries the settings only through this string.
        /// </summary>
        public String ItemsTexted;

        public ParamManager()
        {
            paramItems = new List<ParamItem>();
            ItemsTexted = "";
        }

        /// <summary>
        /// Appends even if the name already exists; lookups by name then see only the earliest such
        /// entry.
        /// </summary>
        public void AddParam(string inName, string inText)
        {
            ParamItem pi = new ParamItem();
            pi.mName = inName;
            pi.mText = inText;
            paramItems.Add(pi);
        }

        /// <summary>
        /// True only when the first matching entry's text is exactly TRUE. Lowercase true, any
        /// other text, or a missing name all give false.
        /// </summary>
        public Boolean GetParamBool(string inName)
        {
            Boolean ret = false;
            for (int i = 0; i < paramItems.Count; i++)
            {
                if (paramItems[i].mName == inName)
                {
                    if (paramItems[i].mText == "TRUE")
                        ret = true;
                    else
                        ret = false;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Stores the two texts that GetParamBool reads back.
        /// </summary>
        public void SetParamBool(string inName, Boolean inText)
        {
            if (inText == true)
                SetParam(inName, "TRUE");
            else
                SetParam(inName, "FALSE");
        }

        /// <summary>
        /// Returns an empty string when the name is absent, so an absent name and an empty value
        /// look the same.
        /// </summary>
        public string GetParam(string inName)
        {
            string ret = "";
            for (int i = 0; i < paramItems.Count; i++)
            {
                if (paramItems[i].mName == inName)
                {
                    ret = paramItems[i].mText;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Updates the first entry with this name in place, keeping its position. A new entry is
        /// appended at the end only when no entry has the name.
        /// </summary>
        public void SetParam(string inName, string inText)
        {
            Boolean f = false;
            for (int i = 0; i < paramItems.Count; i++)
            {
                if (paramItems[i].mName == inName)
                {
                    paramItems[i].mText = inText;
                    f = true;
                    break;
                }
            }
            if (f == false)
            {
                AddParam(inName, inText);
            }
        }

        /// <summary>
        /// Keeps five slots, RECENT_FILES_0 to 4, newest first, with duplicates and blanks removed.
        /// Example: with A,B,C,D,E, adding C gives C,A,B,D,E. The shift keeps slot 4 in a sixth
        /// slot, so only when all five hold other names does the oldest fall off.
        /// </summary>
        public void AddRecentFiles(string inFileName)
        {
            String[] Files = new String[6];
            int j;


            for (int i = 0; i < 5; i++)
            {
                // An unset slot reads as an empty string, which the later steps treat as a blank
                // to skip.
                Files[i] = GetParam("RECENT_FILES_" + i.ToString());
                if (inFileName == Files[i])
                {//同じファイル削除
                    Files[i] = "";
                }
            }
            for (int i = 0; i < 5; i++)
            {
                for (int i2 = i + 1; i2 < 5; i2++)
                {//重複削除
                    // Two blanks also compare equal, which only clears a slot that is already
                    // empty.
                    if (Files[i] == Files[i2])
                    {
                        Files[i2] = "";
                    }
                }
            }

            //入れ替え
            Files[5] = Files[4];
            Files[4] = Files[3];
            Files[3] = Files[2];
            Files[2] = Files[1];
            Files[1] = Files[0];

            //最新
            Files[0] = inFileName;

            // Compacts the non-empty names into the lowest five slots, so the numbering has no gaps.
            j = 0;
            // Example: with A,B,C,D,E stored and F added, the array becomes F,A,B,C,D,E; j reaches
            // 5 after D is written, so E is dropped.
            for (int i = 0; i < 6 && j < 5; i++)
            {
                if (Files[i] != "")
                {
                    SetParam("RECENT_FILES_" + j.ToString(), Files[i]);
                    j++;
                }
            }
            //空白入れて削除
            for (int i = j; i < 5; i++)
            {
                SetParam("RECENT_FILES_" + i.ToString(), "");
            }
        }

        /// <summary>
        /// Slot 0 holds the newest file; an unset slot gives an empty string.
        /// </summary>
        public string GetRecentFile(int inNo)
        {
            return GetParam("RECENT_FILES_" + inNo.ToString());
        }

        /// <summary>
        /// True when at least one of the five stored paths names an existing file. Empty slots
        /// count as missing, because File.Exists returns false for an empty path.
        /// </summary>
        public Boolean CheckRecentFiles()
        {
            bool ret = false;
            for (int i = 0; i < 5; i++)//ファイル存在確認
            {
                if (File.Exists(GetRecentFile(i)))
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Replaces all settings. Each line is split at its first comma only, so a value may hold
        /// commas. A line with no comma gets empty text.
        /// </summary>
        public void LoadParamFromTexts(string inTexts)
        {
            // Clears the list first, so any setting not in the text is lost rather than kept.
            paramItems.Clear();
            var sr = new StringReader(inTexts);
            while (true)
            {
                string? s;
                s = sr.ReadLine();
                if (s == null)
                    break;
                var words = s.Split(',', 2);
                // A blank line still adds an entry with an empty name, because Split always
                // returns at least one element.
                ParamItem pi = new ParamItem();
                if (words.Length >= 1)
                    pi.mName = words[0];
                if (words.Length >= 2)
                    pi.mText = words[1];
                paramItems.Add(pi);
            }
        }

        /// <summary>
        /// Writes one name,text line per entry in list order, each ending in CRLF, in the form
        /// LoadParamFromTexts reads back.
        /// </summary>
        public string SaveToTexts()
        {
            string ret = "";
            for(int i = 0;i < paramItems.Count; i++)
            {
                ret += paramItems[i].mName + "," + paramItems[i].mText + "\r\n";
            }
            return ret;
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file; ItemsTexted must be filled before Serialize
        /// runs, or the XML would hold stale settings.
        /// </summary>
        public void SaveToFile(string inFileName)
        {
            System.Xml.Serialization.XmlSerializer serializer =
            new System.Xml.Serialization.XmlSerializer(typeof(ParamManager));
            FileStream fs = new FileStream(
                inFileName, System.IO.FileMode.Create);
            ItemsTexted = SaveToTexts();
            serializer.Serialize(fs, this);
            fs.Close();
        }

        public void ClearDefault()
        {
        }

        /// <summary>
        /// After the object is filled from XML, the private list is still empty, so this call is
        /// needed before lookups can see the settings.
        /// </summary>
        public void Check()
        {
            LoadParamFromTexts(ItemsTexted);
        }
    }
}
