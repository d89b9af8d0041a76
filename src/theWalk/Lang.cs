using System.Collections;
using System.Xml;
using UnityEngine;

namespace theWalk
{
    //reads one language's strings from the strings file:
    //<languages><English><string name="key">text</string>...</English></languages>
    public class Lang
    {
        private Hashtable strings;

        public Lang(string path, string language)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(path);
            strings = new Hashtable();
            foreach (XmlElement element in xml.DocumentElement[language].GetElementsByTagName("string"))
            {
                strings[element.GetAttribute("name")] = element.InnerText;
            }
        }

        public string getString(string name)
        {
            if (!strings.ContainsKey(name))
            {
                Debug.Log("The string does not exist: " + name);
                return "";
            }
            return (string)strings[name];
        }
    }
}
