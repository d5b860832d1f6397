/*
 * Parses an XML text resource named loc into Line records once, then returns a key's translation
 * for the language set in Localization.instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

	
	[System.Serializable]
	public class Line{
		[System.Xml.Serialization.XmlAttribute]
		public string text{get;set;}
		public string en{get;set;}
		public string es{get;set;}
		public string por{get;set;}
		public string ru{get;set;}
		public string ch{get;set;}
		public string kor{get;set;}
		public string fr{get;set;}
		public string it{get;set;}
		public string de{get;set;}
		public string jp{get;set;}
	}

	[System.Serializable]
	public class body{
		public List<Line> Text{get;set;}
	}

	public static  class MyLoc{

		static body body;
		/// <summary>
		/// A static constructor runs once, on first use of MyLoc, so the resource is loaded and
		/// parsed a single time.
		/// </summary>
		static MyLoc(){	
	

			string s=Resources.Load<TextAsset>("loc").ToString();

			var serializer = new XmlSerializer(typeof(body));
			using(var reader = new System.IO.StringReader(s))
			{
				body = serializer.Deserialize(reader) as body;  
			}

			Debug.Log(string.Format("{0}",body.Text[0].text));
		

		}

		public static string GetString(string key){
		
			// Find returns the first Line whose text equals the key, so later duplicates are
			// ignored.
			Line l=body.Text.Find(t=>t.text.Equals(key));


			switch (Localization.instance.lang) {
				case Language.Russian: return  l.ru;
				case Language.English: return  l.en;
				case Language.Spanish: return  l.es;
				case Language.Italian: return  l.it;
				case Language.French: return  l.fr;
				case Language.Portuguese: return  l.por;
				case Language.Chinese: return  l.ch;
				case Language.Japanese: return  l.jp;
				case Language.Korean: return  l.kor;
				case Language.German: return  l.de;
				// Any language without its own case falls back to English.
				default: return  l.en;
				}
		}

	}
