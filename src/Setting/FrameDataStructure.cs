/*
 * Loads key/value settings once from an XML file embedded in the assembly and answers lookups from
 * an in-memory dictionary. The constructor fills EntryKeyValue; GetString reads it, and GetInt
 * converts GetString's text, so lookups never touch the file again.
 */
namespace ObriTix.Setting
{
  using System;
  using System.Reflection;
  using System.IO;
  using System.Collections.Generic;
  using System.Xml.Linq;
  using System.Linq;

  /// <summary>
  /// 納まりの検証データを取得する。
  /// </summary>
  public class FrameDataStructure
  {
    /// <summary>
    /// XMLのプロパティー値
    /// </summary>
    private Dictionary<string, string> EntryKeyValue { get; set; } = new Dictionary<string, string>();

    /// <summary>
    /// XMLファイル名
    /// </summary>

    private static readonly string DEF_XML_NAME = "FrameDataStructure.xml";

    /// <summary>
    /// constructor
    /// </summary>
    public FrameDataStructure()
    {
      try
      {
        // 指定した名称の定義ファイル読み込み
        XDocument xd;
        // The resource name is "ObriTix." plus the file name; if no such resource exists, the
        // stream is null and the StreamReader constructor throws.
        using (StreamReader reader = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(String.Format("ObriTix.{0}", DEF_XML_NAME))))
        {
          xd = XDocument.Load(reader);
        }

        // 定義設定
        XElement element = xd.Element("properties");

        XElement[] defs = element.Elements("entry").ToArray();

        foreach (XElement def in defs)
        {
          string key = def.Attribute("key").Value;
          string value;
          // When a key repeats, the first entry's text is kept and later ones are ignored.
          if (!this.EntryKeyValue.TryGetValue(key, out value))
          {
            this.EntryKeyValue.Add(key, def.Value);
          }
        }
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// 文字列でプロパティー値取得
    /// </summary>
    /// <param name="key">キー</param>
    /// <returns>文字列</returns>
    public string GetString(string key)
    {
      string value;
      if (!this.EntryKeyValue.TryGetValue(key, out value))
      {
        // An absent key yields an empty string, never null.
        value = string.Empty;
      }

      return value;
    }

    /// <summary>
    /// 数値でプロパティー値取得
    /// </summary>
    /// <param name="key">キー</param>
    /// <returns>数値</returns>
    public int GetInt(string key)
    {
      string value = this.GetString(key);

      int result;
      // A missing key, empty text or non-integer text all give -1, so a stored value of -1 cannot
      // be told apart from those cases.
      if (String.IsNullOrEmpty(value) || !int.TryParse(value, out result))
      {
        result = -1;
      }

      return result;
    }
  }
}
