namespace ObriTix.Properties {
  /// <summary>
  ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
  /// </summary>
  // このクラスは StronglyTypedResourceBuilder クラスが ResGen
  // または Visual Studio のようなツールを使用して自動生成されました。
  // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
  // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
  internal class Resources {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal Resources() {
    }
    
    /// <summary>
    ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Resources.ResourceManager ResourceManager {
      get {
        if ((resourceMan == null)) {
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObriTix.Properties.Resources", typeof(Resources).Assembly);
          resourceMan = temp;
        }
        return resourceMan;
      }
    }
    
    /// <summary>
    ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
    ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
    /// </summary>
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    internal static global::System.Globalization.CultureInfo Culture {
      get {
        return resourceCulture;
      }
      set {
        resourceCulture = value;
      }
    }
    
    internal static string ERROR_AREA_NOT_IN_COMPONENT {
      get {
        return ResourceManager.GetString("ERROR_AREA_NOT_IN_COMPONENT", resourceCulture);
      }
    }
    
    internal static string ERROR_AREA_NOT_IN_FRAME_PANEL_DATA {
      get {
        return ResourceManager.GetString("ERROR_AREA_NOT_IN_FRAME_PANEL_DATA", resourceCulture);
      }
    }
    
    internal static string ERROR_AREA_OPTION_NOT_IN_COMPONENT {
      get {
        return ResourceManager.GetString("ERROR_AREA_OPTION_NOT_IN_COMPONENT", resourceCulture);
      }
    }
    
    internal static string ERROR_AREA_OPTION_NOT_IN_COMPONENT_CONSISTENT {
      get {
        return ResourceManager.GetString("ERROR_AREA_OPTION_NOT_IN_COMPONENT_CONSISTENT", resourceCulture);
      }
    }
    
    internal static string ERROR_COMPONENT_NOT_IN_FRAME {
      get {
        return ResourceManager.GetString("ERROR_COMPONENT_NOT_IN_FRAME", resourceCulture);
      }
    }
    
    internal static string ERROR_COMPONENT_NOT_IN_FRAME_SPECIFIC {
      get {
        return ResourceManager.GetString("ERROR_COMPONENT_NOT_IN_FRAME_SPECIFIC", resourceCulture);
      }
    }
    
    internal static string ERROR_CONST {
      get {
        return ResourceManager.GetString("ERROR_CONST", resourceCulture);
      }
    }
    
    internal static string ERROR_DUPLICATE {
      get {
        return ResourceManager.GetString("ERROR_DUPLICATE", resourceCulture);
      }
    }
    
    internal static string ERROR_FILE_EXISTS {
      get {
        return ResourceManager.GetString("ERROR_FILE_EXISTS", resourceCulture);
      }
    }
    
    internal static string ERROR_FORMULA {
      get {
        return ResourceManager.GetString("ERROR_FORMULA", resourceCulture);
      }
    }
    
    internal static string ERROR_INMAXLENGTH {
      get {
        return ResourceManager.GetString("ERROR_INMAXLENGTH", resourceCulture);
      }
    }
    
    internal static string ERROR_ISALPHAANDDIGIT {
      get {
        return ResourceManager.GetString("ERROR_ISALPHAANDDIGIT", resourceCulture);
      }
    }
    
    internal static string ERROR_ISDIGIT {
      get {
        return ResourceManager.GetString("ERROR_ISDIGIT", resourceCulture);
      }
    }
    
    internal static string ERROR_LENGTH {
      get {
        return ResourceManager.GetString("ERROR_LENGTH", resourceCulture);
      }
    }
    
    internal static string ERROR_NO_DATA {
      get {
        return ResourceManager.GetString("ERROR_NO_DATA", resourceCulture);
      }
    }
    
    internal static string ERROR_NO_INPUT {
      get {
        return ResourceManager.GetString("ERROR_NO_INPUT", resourceCulture);
      }
    }
    
    internal static string ERROR_NOT_CONSISTENT {
      get {
        return ResourceManager.GetString("ERROR_NOT_CONSISTENT", resourceCulture);
      }
    }
    
    internal static string ERROR_NOT_TARGET_EXCEL {
      get {
        return ResourceManager.GetString("ERROR_NOT_TARGET_EXCEL", resourceCulture);
      }
    }
    
    internal static string ERROR_SERIAL {
      get {
        return ResourceManager.GetString("ERROR_SERIAL", resourceCulture);
      }
    }
    
    internal static string ERROR_SHEET_EXISTS {
      get {
        return ResourceManager.GetString("ERROR_SHEET_EXISTS", resourceCulture);
      }
    }
    
    internal static string ERROR_SHEET_EXISTS_2 {
      get {
        return ResourceManager.GetString("ERROR_SHEET_EXISTS_2", resourceCulture);
      }
    }
    
    internal static string ERROR_SHEET_FORMAT {
      get {
        return ResourceManager.GetString("ERROR_SHEET_FORMAT", resourceCulture);
      }
    }
    
    internal static string ERROR_SPECIAL_WINDOWTYPE_NO_INPUT {
      get {
        return ResourceManager.GetString("ERROR_SPECIAL_WINDOWTYPE_NO_INPUT", resourceCulture);
      }
    }
    
    internal static string ERROR_WINDOWTYPE_NOT_SUPPORTED {
      get {
        return ResourceManager.GetString("ERROR_WINDOWTYPE_NOT_SUPPORTED", resourceCulture);
      }
    }
    
    internal static string ERROR_ZERO {
      get {
        return ResourceManager.GetString("ERROR_ZERO", resourceCulture);
      }
    }
  }
}
