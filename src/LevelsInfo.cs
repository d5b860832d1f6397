using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;

/// <summary>
/// The list of levels, one level element each in the resource at path.
/// </summary>
public class LevelsInfo
{
    public List<LevelInfo> levels = new List<LevelInfo>();

    public LevelsInfo(string path)
    {
        TextAsset xml = Resources.Load<TextAsset>(path);
        foreach (XElement level in XDocument.Parse(xml.text).Root.Elements("level"))
        {
            levels.Add(new LevelInfo());
        }
    }
}
