/*
 * Loads an XML file and returns, ordered by ItemID, the text of the root's Text elements that
 * match the page, section and language, and the item too unless itemID is -1.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace pRoMiSeLanguage
{
    public class Language_Data
    {
        public string Lang;
    }

    public class pRoMiSeLanguage
    {
        public static List<Language_Data> ListLangInfo(int pageID, int sectionID, int itemID, int langID, string filePath)
        {
            // Backslashes become the platform's separator, so Windows-style paths also work
            // elsewhere.
            XDocument doc = XDocument.Load(filePath.Replace('\\', Path.DirectorySeparatorChar));
            return doc.Root.Elements("Text")
                .Where(x => (int)x.Attribute("PageID") == pageID && (int)x.Attribute("SectionID") == sectionID && (int)x.Attribute("LangID") == langID
                    && (itemID == -1 || (int)x.Attribute("ItemID") == itemID))
                .OrderBy(x => (int)x.Attribute("ItemID"))
                .Select(x => new Language_Data { Lang = x.Value })
                .ToList();
        }
    }
}
