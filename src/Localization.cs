using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The player's language code and the string table loaded by setDictionary.
/// </summary>
public class Localization
{
    static Localization _instance;

    public int lang;
    public body dictionary;

    public static Localization instance
    {
        get
        {
            if (_instance == null)
                _instance = new Localization();
            return _instance;
        }
    }

    public static void setDictionary(string path)
    {
        using (var reader = new StringReader(Resources.Load<TextAsset>(path).text))
        {
            instance.dictionary = new XmlSerializer(typeof(body)).Deserialize(reader) as body;
        }
    }
}
