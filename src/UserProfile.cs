/*
 * PlayerPrefs-backed profile holding volumes, level progress, per-level stars and an
 * XML-serialized GameAccount. Each getter writes and saves its default on first read, and each
 * setter saves at once. The constructor loads the account from the "jsonAccountInfo" key and
 * creates and stores a fresh one when the key is empty. save writes the account back.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

public class UserProfile : BaseProfile
{
    #region
    private GameAccount account = null;
    private string xmlGameAccount;
    #endregion

    public UserProfile()
    {
        xml_deserialization();
    }

    #region
    public string XMLGameAccount
    {
        get
        {
            // A first read creates the key holding an empty string, which xml_deserialization
            // treats as no stored account.
            return get_string("jsonAccountInfo", string.Empty);
        }
        set
        {
            xmlGameAccount = value;
            set_string("jsonAccountInfo", value);
        }
    }
    public GameAccount Account
    {
        get
        {
            if (account == null)
            {
                // The constructor already loaded account, so this reload runs only when that load
                // left it null.
                xml_deserialization();
            }

            return account;
        }
    }
    #endregion

    #region private methods

    private void set_float(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
        PlayerPrefs.Save();
    }

    private void set_int(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
    }
    private void set_string(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
    private float get_float(string key, float defValue)
    {
        // A missing key gets its default written and saved, so PlayerPrefs.GetFloat is reached
        // only for keys that exist.
        if (PlayerPrefs.HasKey(key).Equals(false))
        {
            PlayerPrefs.SetFloat(key, defValue);
            PlayerPrefs.Save();
            return defValue;
        }

        return PlayerPrefs.GetFloat(key);
    }
    private int get_int(string key, int defValue)
    {
        if (PlayerPrefs.HasKey(key).Equals(false))
        {
            PlayerPrefs.SetInt(key, defValue);
            PlayerPrefs.Save();
            return defValue;
        }

        return PlayerPrefs.GetInt(key);
    }
    private string get_string(string key, string defValue)
    {
        if (PlayerPrefs.HasKey(key).Equals(false))
        {
            PlayerPrefs.SetString(key, defValue);
            PlayerPrefs.Save();
            return defValue;
        }

        return PlayerPrefs.GetString(key);
    }

    /// <summary>
    /// Serializes the current account and stores the text through XMLGameAccount, which writes and
    /// saves the key.
    /// </summary>
    private void xml_serialization()
    {
        XmlSerializer serializer = new XmlSerializer(typeof(GameAccount));

        using (StringWriter textWriter = new StringWriter())
        {
            serializer.Serialize(textWriter, account);
            XMLGameAccount = textWriter.ToString();
        }
    }

    private void xml_deserialization()
    {
        string encodedString = XMLGameAccount;
        // An empty string means no account was ever stored. A new one is made and written at once,
        // so later starts take the deserialize path.
        if (encodedString.Equals(string.Empty))
        {
            account = new GameAccount(true);
            xml_serialization();
            return;
        }

        using (StringReader textReader = new StringReader(XMLGameAccount))
        {
            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // With no resolver, the reader fetches no external DTDs or entities referenced by the
            // stored XML.
            readerSettings.XmlResolver = null;
            using (XmlReader xmlReader = XmlReader.Create(textReader, readerSettings))
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(GameAccount));
                account = deserializer.Deserialize(xmlReader) as GameAccount;
            }
        }
    }
    #endregion

    #region Override
    public override float soundVolume
    {
        get { return get_float("soundVolume", 1); }
        set { set_float("soundVolume", value); }
    }
    public override float musicVolume
    {
        get { return get_float("musicVolume", 1); }
        set { set_float("musicVolume", value); }
    }
    public override int maxLevels
    {
        get { return get_int("maxLevels", 0); }
        set { set_int("maxLevels", value); }
    }
    public override int levels
    {
        get { return get_int("levels", 0); }
        set { set_int("levels", value); }
    }
    public override int getStars(int level)
    {
        // Stars are keyed per level, e.g. level 3 uses "stars3", and a level with no saved value
        // reads 0.
        return get_int("stars" + level, 0);
    }
    public override void setStars(int level, int stars)
    {
        set_int("stars" + level, stars);
    }
    public override void save()
    {
        // The extra Save also flushes any other pending PlayerPrefs changes.
        xml_serialization();
        PlayerPrefs.Save();
    }
    #endregion
}
