/*
 * Parses a CSV file embedded in the assembly into per-code frame definitions, then resolves a
 * window type code to the closest defined code. The constructor reads all lines, skips the header
 * and stores one Def per first-seen code in Defs. GetStructureList turns the two
 * semicolon-separated columns into integer lists. GetDef pads the given code to twelve characters
 * and shortens it two characters at a time until a stored code matches.
 */
namespace ObriTix.Setting
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Reflection;

  /// <summary>
  /// フレームの定義ファイル（FrameDef.csv）を取得する。
  /// </summary>
  public class FrameDef
  {
    /// <summary>
    /// 定義
    /// </summary>
    private Dictionary<string, Def> Defs { get; set; } = new Dictionary<string, Def>();

    /// <summary>
    /// CSVファイル名
    /// </summary>
    private static readonly string DEF_CSV_NAME = "FrameDef.csv";

    /// <summary>
    /// constructor
    /// </summary>
    public FrameDef()
    {
      try
      {
        // 指定した名称の定義ファイル読み込み
        Assembly assembly = Assembly.GetExecutingAssembly();
        List<string> csvData = new List<string>();
        string line = string.Empty;
        using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(String.Format("ObriTix.{0}", DEF_CSV_NAME))))
        {
          while ((line = reader.ReadLine()) != null)
          {
            csvData.Add(line);
          }
        }

        // isFirst turns true after the first line, so only that header line is skipped.
        bool isFirst = false;
        foreach (string csv in csvData)
        {
          if (!isFirst)
          {
            isFirst = true;
            continue;
          }

          // This is a plain comma split with no quote handling. Each data row needs at least seven
          // fields; a shorter row, including a blank line, throws out of the constructor.
          string[] elements = csv.Split(new char[] { ',' });

          string cd = elements[0];

          Def def;
          // A code that appears again keeps its first row, and later rows are ignored.
          if (!this.Defs.TryGetValue(cd, out def))
          {
            def = new Def();
            def.CalculateType = elements[1];
            def.SequenceNum = int.Parse(elements[2]);
            def.GlazingIDNum = int.Parse(elements[3]);
            def.OptionSizeType = ObriTix.Common.Constants.ConvertOptionSizeType(elements[4]);
            def.TypeWh1Structure = this.GetStructureList(elements[5]);
            def.TypeWh2Structure = this.GetStructureList(elements[6]);
            this.Defs.Add(cd, def);
          }
        }
      }
      catch (System.Exception)
      {
        throw;
      }
    }

    /// <summary>
    /// タイプWH1またはWH2の納まり情報を取得する。
    /// </summary>
    /// <param name="value">納まり情報の文字列</param>
    /// <returns>納まり情報のリスト</returns>
    private List<int> GetStructureList(string value)
    {
      List<int> structureList = new List<int>();


      if (String.IsNullOrEmpty(value))
      {
        // 空の定義であれば処理しない
        return structureList;
      }

      // Each piece must parse as an integer: "1;2" becomes [1, 2], while a trailing semicolon
      // leaves an empty piece and int.Parse throws.
      string[] elements = value.Split(new char[] { ';' });

      foreach (string data in elements)
      {
        structureList.Add(int.Parse(data));
      }

      return structureList;
    }

    /// <summary>
    /// 枠形式に対応する定義を取得する。
    /// </summary>
    /// <param name="windowTypeCD">枠形式</param>
    /// <returns>定義</returns>
    public Def GetDef(string windowTypeCD)
    {
      // 枠形式のマスタの枠形式を一致するまで後ろから文字を削り、
      // 存在チェックを行う
      var windowtype = windowTypeCD;
      // Codes shorter than twelve characters are right-padded with zeros, and longer ones are
      // truncated; a null code becomes twelve zeros.
      var windowtypeMaster = (windowtype + 0.ToString("D12")).Substring(0, 12);
      // Only the lengths 12, 10, 8, 6, 4 and 2 are tried, longest first, so the most specific
      // match wins. For "AB12" the keys tried are "AB1200000000", "AB12000000", "AB120000",
      // "AB1200", "AB12" and "AB".
      for (int i = windowtypeMaster.Length; i > 0; i = i - 2)
      {
        var key = windowtypeMaster.Substring(0, i);
        Def def;
        if (this.Defs.TryGetValue(key, out def))
        {
          // キーに対応する定義が存在すれば、本関数を終わる
          return def;
        }
      }

      // Returns null when no even-length prefix matches, and callers must handle that.
      return null;
    }

    /// <summary>
    /// 定義
    /// </summary>
    public class Def
    {
      /// <summary>
      /// 納まり数式
      /// </summary>
      public string CalculateType { get; set; }

      /// <summary>
      /// シーケンス数
      /// </summary>
      public int SequenceNum { get; set; }

      /// <summary>
      /// ガラス配置数
      /// </summary>
      public int GlazingIDNum { get; set; }

      /// <summary>
      /// オプションのサイズのタイプ
      /// </summary>
      public ObriTix.Common.Constants.OptionSizeTypes OptionSizeType { get; set; }

      /// <summary>
      /// タイプWH1の納まり情報
      /// </summary>
      public List<int> TypeWh1Structure { get; set; } = new List<int>();

      /// <summary>
      /// タイプWH2の納まり情報
      /// </summary>
      public List<int> TypeWh2Structure { get; set; } = new List<int>();
    }
  }
}
